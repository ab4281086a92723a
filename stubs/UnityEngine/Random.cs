// Part of the plain engine stand-in (UnityEngine): random numbers.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Rand = new System.Random();

		// max exclusive for ints, as the engine
		public static int Range(int min, int max) { return max <= min ? min : s_Rand.Next(min, max); }

		public static Vector2 insideUnitCircle
		{
			get
			{
				double ang = s_Rand.NextDouble() * System.Math.PI * 2.0, r = System.Math.Sqrt(s_Rand.NextDouble());
				return new Vector2((float)(System.Math.Cos(ang) * r), (float)(System.Math.Sin(ang) * r));
			}
		}
	}
}
