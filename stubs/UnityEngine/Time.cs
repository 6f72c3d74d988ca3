// Stand-in for UnityEngine.Time: a fixed frame step of 1/30 s, scaled by timeScale; no wall clock.
namespace UnityEngine
{
	public static class Time
	{
		public const float c_fFrameStep = 1.0f / 30.0f;

		private static float ms_fTimeScale = 1.0f;

		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }

		public static float timeScale
		{
			get { return ms_fTimeScale; }
			// This setter takes any value, whereas Unity rejects a negative timeScale with an
			// error.
			set { ms_fTimeScale = value; }
		}

		internal static void Advance()
		{
			frameCount++;
			realtimeSinceStartup += c_fFrameStep;
			deltaTime = c_fFrameStep * ms_fTimeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			time = deltaTime = realtimeSinceStartup = 0.0f;
			frameCount = 0;
			ms_fTimeScale = 1.0f;
		}
	}
}
