// Part of the plain engine stand-in (UnityEngine): application settings, level loading, quit, data folders, platform.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11
	}

	public static class Application
	{
		internal static string s_LoadedLevelName = "";
		static RuntimePlatform? s_Platform;
		internal static bool s_Quit;

		public static int targetFrameRate = -1;

		public static string loadedLevelName { get { return s_LoadedLevelName; } }

		// UNITY_STANDIN_PLATFORM (a RuntimePlatform name or number) overrides the default Android.
		public static RuntimePlatform platform
		{
			get
			{
				if (s_Platform == null)
				{
					RuntimePlatform p;
					string env = Environment.GetEnvironmentVariable("UNITY_STANDIN_PLATFORM");
					s_Platform = !string.IsNullOrEmpty(env) && Enum.TryParse(env, true, out p) ? p : RuntimePlatform.Android;
				}
				return s_Platform.Value;
			}
		}

		// A folder under the temp folder (or under UNITY_STANDIN_DATA), created on first use.
		public static string persistentDataPath
		{
			get
			{
				string env = Environment.GetEnvironmentVariable("UNITY_STANDIN_DATA");
				string path = Path.Combine(string.IsNullOrEmpty(env) ? Path.Combine(Path.GetTempPath(), "unity-standin") : env, "persistent");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name) { Engine.RequestLevel(name); }

		public static void ExternalCall(string functionName, params object[] args)
		{
			Debug.Log("[Application] ExternalCall " + functionName + "(" + string.Join(", ", args) + ")");
		}
		public static void ExternalEval(string script) { Debug.Log("[Application] ExternalEval " + script); }
		public static void OpenURL(string url) { Debug.Log("[Application] OpenURL " + url); }
		// ends the run after this frame (Engine.QuitRequested), which saves the PlayerPrefs
		public static void Quit() { Debug.Log("[Application] Quit"); s_Quit = true; }

		internal static void Reset() { s_LoadedLevelName = ""; s_Platform = null; targetFrameRate = -1; s_Quit = false; }
	}
}
