// Stand-in for the Unity engine (not the engine): Application, Screen, Input, Time, Debug and the
// Android bridge classes (no Android runtime here: their calls do nothing).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Only these languages exist here, so English and any unlisted culture read as Unknown; Unity
	/// has English and more.
	/// </summary>
	public enum SystemLanguage
	{
		Arabic, Danish, Dutch, Finnish, French, German, Hebrew, Indonesian, Italian, Japanese, Korean, Norwegian,
		Portuguese, Russian, Spanish, Swedish, Turkish, ChineseSimplified, ChineseTraditional, Hindi, Unknown
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		static string dataPath;

		/// <summary>
		/// Taken from PERSISTENT_DATA_PATH, or else a .platformer-game folder in the user's home,
		/// and created on first read, rather than Unity's per-platform app folder.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
				{
					string env = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
					dataPath = !string.IsNullOrEmpty(env) ? env
						: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".platformer-game");
					Directory.CreateDirectory(dataPath);
				}
				return dataPath;
			}
		}

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static int targetFrameRate = -1;
		/// <summary>
		/// Only logs the URL, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.Error.WriteLine("OpenURL " + url); }

		public static SystemLanguage systemLanguage
		{
			get
			{
				string culture = CultureInfo.CurrentUICulture.Name;
				string[] parts = culture.Split('-');
				switch (parts[0].ToLowerInvariant())
				{
					case "zh":
						foreach (string p in parts)
						{
							string u = p.ToUpperInvariant();
							if (u == "HANT" || u == "TW" || u == "HK" || u == "MO") return SystemLanguage.ChineseTraditional;
							if (u == "HANS" || u == "CN" || u == "SG") return SystemLanguage.ChineseSimplified;
						}
						return SystemLanguage.Unknown;
					case "ar": return SystemLanguage.Arabic;
					case "da": return SystemLanguage.Danish;
					case "nl": return SystemLanguage.Dutch;
					case "fi": return SystemLanguage.Finnish;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					case "he": case "iw": return SystemLanguage.Hebrew;
					case "hi": return SystemLanguage.Hindi;
					case "id": case "in": return SystemLanguage.Indonesian;
					case "it": return SystemLanguage.Italian;
					case "ja": return SystemLanguage.Japanese;
					case "ko": return SystemLanguage.Korean;
					case "nb": case "nn": case "no": return SystemLanguage.Norwegian;
					case "pt": return SystemLanguage.Portuguese;
					case "ru": return SystemLanguage.Russian;
					case "es": return SystemLanguage.Spanish;
					case "sv": return SystemLanguage.Swedish;
					case "tr": return SystemLanguage.Turkish;
					default: return SystemLanguage.Unknown;
				}
			}
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
		public static float dpi { get { return 400f; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get { return (float)Engine.FrameTime; } }
		/// <summary>
		/// This is simulated frame time, the same as time, not Unity's real clock.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)Engine.time; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { Console.Error.WriteLine("DrawLine " + start + " " + end + " " + color); }
	}

	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public void CallStatic(string methodName, params object[] args) { }
		public T GetStatic<T>(string fieldName) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
