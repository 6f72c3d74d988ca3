using System.Collections.Generic;
using UnityEngine;

namespace BeaverHost
{
	/// The levels, as the build settings list them, each built with the objects its scripts look up.
	public static class Levels
	{
		public static void Register()
		{
			UnityPlayer.RegisterLevel(0, "Intro", BuildIntro);
			UnityPlayer.RegisterLevel(1, "LevelMenu", delegate { });
			UnityPlayer.RegisterLevel(2, "Loading", delegate { });
			UnityPlayer.RegisterLevel(3, "Game", delegate { });
		}

		private static void BuildIntro()
		{
			new GameObject("IntroMenu", typeof(IntroMenu));
			InstantiateNotUnloadables rNotUnloadables = new GameObject("NotUnloadables").AddComponent<InstantiateNotUnloadables>();
			rNotUnloadables.objectToInstanciates = new List<GameObject>();
		}
	}
}
