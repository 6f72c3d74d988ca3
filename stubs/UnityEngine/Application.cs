// Stand-in for UnityEngine.Application: the platform the host names, level loading at the end of the frame, the data folder.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform
		{
			get { return UnityPlayer.platform; }
		}

		public static int loadedLevel
		{
			get { return UnityPlayer.loadedLevel; }
		}

		public static string loadedLevelName
		{
			get { return UnityPlayer.LevelName(UnityPlayer.loadedLevel); }
		}

		public static bool isPlaying
		{
			get { return true; }
		}

		public static string dataPath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Assets"); }
		}

		public static void LoadLevel(int a_iIndex)
		{
			UnityPlayer.RequestLevel(a_iIndex);
		}

		public static void LoadLevel(string a_sName)
		{
			UnityPlayer.RequestLevel(UnityPlayer.LevelIndex(a_sName));
		}

		public static void Quit()
		{
			UnityPlayer.quitRequested = true;
		}

	}
}
