// Stand-in for UnityEngine.Random: one generator, seeded by the host, so a run can be replayed.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random ms_oRandom = new System.Random(0);

		public static int seed
		{
			set { ms_oRandom = new System.Random(value); }
		}

		public static float value
		{
			get { return (float)ms_oRandom.NextDouble(); }
		}

		/// max excluded
		public static int Range(int a_iMin, int a_iMax)
		{
			return a_iMax <= a_iMin ? a_iMin : ms_oRandom.Next(a_iMin, a_iMax);
		}

		/// max included
		public static float Range(float a_fMin, float a_fMax)
		{
			return a_fMin + (a_fMax - a_fMin) * (float)(ms_oRandom.Next(0, (1 << 24) + 1) / (double)(1 << 24));
		}
	}
}
