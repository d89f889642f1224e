// Stand-in for the anti-cheat toolkit's ObscuredPrefs (the game's saved settings and progress): values are
// kept by key for the run, as they are given; a key never set reads 0 or false, or the default given.
using System.Collections.Generic;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int i ? i : 0;
		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var value) && value is float f ? f : defaultValue;
		public static bool GetBool(string key) => values.TryGetValue(key, out var value) && value is bool b && b;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetBool(string key, bool value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}
}
