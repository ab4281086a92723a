// Part of the plain engine stand-in (UnityEngine): log to the console (through Engine.OnLog).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Engine.OnLog("[Log] " + message); }
		public static void LogWarning(object message) { Engine.OnLog("[Warning] " + message); }
		public static void LogError(object message) { Engine.OnLog("[Error] " + message); }
		public static void LogException(Exception exception) { Engine.OnLog("[Exception] " + exception); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
