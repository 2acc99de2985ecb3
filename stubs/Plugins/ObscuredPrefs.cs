// Stand-in for the Anti-Cheat Toolkit plug-in's ObscuredPrefs (not the plug-in): the values are kept
// in PlayerPrefs under the same keys, unobscured.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		public static int GetInt(string key, int defaultValue) { return PlayerPrefs.GetInt(key, defaultValue); }
		public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
		public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }
		public static void Save() { PlayerPrefs.Save(); }
	}
}
