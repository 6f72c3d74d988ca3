// Stand-in for UnityEngine.Screen: a 480x320 landscape phone screen.
namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// Fixed here; Unity reports the actual screen.
		/// </summary>
		public static int width { get { return 480; } }
		public static int height { get { return 320; } }
	}
}
