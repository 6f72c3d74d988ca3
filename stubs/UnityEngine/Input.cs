// Stand-in for UnityEngine.Input: the host feeds touch / mouse button 0 and the Escape key, frame by frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		private static bool ms_bHeld;
		private static bool ms_bDown;
		private static bool ms_bUp;
		private static Vector3 ms_f3Position;
		private static readonly HashSet<KeyCode> ms_oKeysDown = new HashSet<KeyCode>();

		// what the host feeds for the next frame
		private static bool ms_bNextHeld;
		private static Vector3 ms_f3NextPosition;
		private static readonly HashSet<KeyCode> ms_oNextKeysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition
		{
			get { return ms_f3Position; }
		}

		public static bool GetMouseButton(int a_iButton)
		{
			return a_iButton == 0 && ms_bHeld;
		}

		public static bool GetMouseButtonDown(int a_iButton)
		{
			return a_iButton == 0 && ms_bDown;
		}

		public static bool GetMouseButtonUp(int a_iButton)
		{
			return a_iButton == 0 && ms_bUp;
		}

		public static bool GetKeyDown(KeyCode a_eKey)
		{
			return ms_oKeysDown.Contains(a_eKey);
		}

		internal static void Feed(bool a_bHeld, Vector3 a_f3Position)
		{
			ms_bNextHeld = a_bHeld;
			if(a_bHeld)
			{
				ms_f3NextPosition = a_f3Position;
			}
		}

		internal static void FeedKey(KeyCode a_eKey)
		{
			ms_oNextKeysDown.Add(a_eKey);
		}

		/// Called at the start of each frame: the fed state becomes this frame's.
		internal static void NextFrame()
		{
			ms_bDown = ms_bNextHeld && !ms_bHeld;
			ms_bUp = !ms_bNextHeld && ms_bHeld;
			ms_bHeld = ms_bNextHeld;
			ms_f3Position = ms_f3NextPosition;
			ms_oKeysDown.Clear();
			ms_oKeysDown.UnionWith(ms_oNextKeysDown);
			ms_oNextKeysDown.Clear();
		}

		internal static void Reset()
		{
			ms_bHeld = ms_bDown = ms_bUp = ms_bNextHeld = false;
			ms_oKeysDown.Clear();
			ms_oNextKeysDown.Clear();
		}
	}
}
