// Stand-in for the Unity engine's runtime services (Time, Input, Screen, Application, Debug) and the
// attributes and enums the scripts use. The host (Engine.cs) sets the time, the input and the screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;
		// The frame's step times timeScale.
		public static float deltaTime { get; internal set; }
		public static float time => (float)now;
	}

	// What the host set for this one frame.
	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> buttonsDown = new HashSet<string>();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static readonly HashSet<int> mouseButtonsDown = new HashSet<int>();

		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
		public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
		public static bool GetMouseButtonDown(int button) => mouseButtonsDown.Contains(button);
	}

	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		// What the stand-in noted, for the host: Quit asked for, the address OpenURL was given.
		public static bool QuitCalled { get; internal set; }
		public static string OpenedURL { get; internal set; }

		// The level asked for is kept; at the end of the frame the objects not kept by
		// DontDestroyOnLoad are destroyed, and the host builds the new level's objects.
		public static void LoadLevel(int index) => LoadLevelAsync(index);
		public static void LoadLevel(string name) { loadedLevelName = name; loadedLevel = -1; Engine.loading = new AsyncOperation(); }
		public static AsyncOperation LoadLevelAsync(int index)
		{
			loadedLevel = index;
			loadedLevelName = "";
			return Engine.loading = new AsyncOperation();
		}

		public static void Quit() => QuitCalled = true;
		public static void OpenURL(string url) => OpenedURL = url;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class HideInInspector : Attribute { }
}
