// Stand-in for the first-person kit's touch input and events that Btn_RotatePlayer calls: FPS_Input hands
// each touch of the frame to the added buttons by its phase; FPS_Events raises the look vector for the
// player's look code.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FPS_Input : MonoBehaviour
{
	[Serializable]
	public class Button
	{
		public Action<Touch> OnTouchDown, OnTouchHold, OnTouchUp;
	}

	internal static readonly List<Button> buttons = new List<Button>();

	public static void AddButton(Button button) => buttons.Add(button);
	public static void RemoveButton(Button button) => buttons.Remove(button);

	void Update()
	{
		foreach (var touch in Input.touches)
			foreach (var button in buttons.ToArray())
				(touch.phase == TouchPhase.Began ? button.OnTouchDown
					: touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled ? button.OnTouchUp
					: button.OnTouchHold)?.Invoke(touch);
	}
}

public static class FPS_Events
{
	public static event Action<Vector3> RotationInput;
	public static void InputRotationVector(Vector3 rotation) => RotationInput?.Invoke(rotation);
}
