// Part of the plain engine stand-in (UnityEngine): time counted by frames at Application.targetFrameRate.
namespace UnityEngine
{
	public static class Time
	{
		static double s_Time;
		static double s_Real;
		static int s_Frames;

		public static float timeScale = 1f;

		static double frameLength { get { return 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); } }

		public static float deltaTime { get { return (float)(frameLength * timeScale); } }
		/// <summary>
		/// Equals deltaTime and is read-only here; Unity's is a separate settable step, 0.02 by
		/// default.
		/// </summary>
		public static float fixedDeltaTime { get { return deltaTime; } }
		public static float time { get { return (float)s_Time; } }
		public static float realtimeSinceStartup { get { return (float)s_Real; } }
		public static int frameCount { get { return s_Frames; } }


		internal static void EndFrame()
		{
			s_Frames++;
			s_Time += frameLength * timeScale;
			s_Real += frameLength;
		}

		internal static void Reset() { s_Time = s_Real = 0.0; s_Frames = 0; timeScale = 1f; }
	}
}
