// Part of the plain engine stand-in (UnityEngine): preferences kept in a file under the data folder, written by Save and when the application quits (Engine.Quit).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> s_Prefs;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (s_Prefs == null)
					s_Prefs = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				return s_Prefs;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			string v;
			int i;
			// Values are stored untyped as strings, so GetInt parses text from SetString; Unity
			// keeps types apart and returns the default.
			return Prefs.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
		}
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }

		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Prefs.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static void SetString(string key, string value) { Prefs[key] = value; }

		public static void DeleteKey(string key) { Prefs.Remove(key); }

		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs)); }
	}
}
