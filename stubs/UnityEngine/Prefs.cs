// Stand-in for the Unity engine (not the engine): PlayerPrefs, kept in
// <Application.persistentDataPath>/prefs.txt (read on first use, written on every change).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						if (p[0] == "i") values[p[1]] = int.Parse(p[2], CultureInfo.InvariantCulture);
						else if (p[0] == "f") values[p[1]] = float.Parse(p[2], CultureInfo.InvariantCulture);
					}
				}
				return values;
			}
		}

		static void Write()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in values)
			{
				if (kv.Value is int) sb.Append("i\t").Append(kv.Key).Append('\t').Append(((int)kv.Value).ToString(CultureInfo.InvariantCulture));
				else if (kv.Value is float) sb.Append("f\t").Append(kv.Key).Append('\t').Append(((float)kv.Value).ToString("R", CultureInfo.InvariantCulture));
				sb.Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			// Every set rewrites the whole file at once, unlike Unity, which keeps changes in
			// memory until Save or the application quits.
			Write();
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value); }

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}
		public static void SetFloat(string key, float value) { Set(key, value); }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void Save() { if (values != null) Write(); }
	}
}
