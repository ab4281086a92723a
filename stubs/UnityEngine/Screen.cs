// Part of the plain engine stand-in (UnityEngine): screen size (set by the loop) and sleep setting.
namespace UnityEngine
{
	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		internal static int s_Width = 960;
		internal static int s_Height = 640;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }
		public static int sleepTimeout = -2;
	}
}
