using System.Collections.Generic;
using UnityEngine;

namespace BeaverHost
{
	/// The levels, as the build settings list them, each built with the objects its scripts look up.
	public static class Levels
	{
		private static List<GameObject> ms_oPersistentPrefabs;

		public static void Register()
		{
			UnityPlayer.RegisterLevel(0, "Intro", BuildIntro);
			UnityPlayer.RegisterLevel(1, "LevelMenu", delegate { });
			UnityPlayer.RegisterLevel(2, "Loading", BuildLoading);
			UnityPlayer.RegisterLevel(3, "Game", GameLevel.Build);
		}

		/// The intro: the persistent objects, made once, and the first-launch gifts, begun at the start.
		private static void BuildIntro()
		{
			if(ms_oPersistentPrefabs == null)
			{
				ms_oPersistentPrefabs = PersistentObjects.MakePrefabs();
			}
			InstantiateNotUnloadables rNotUnloadables = new GameObject("NotUnloadables").AddComponent<InstantiateNotUnloadables>();
			rNotUnloadables.objectToInstanciates = ms_oPersistentPrefabs;
			GameObject rGifts = new GameObject("FirstLaunchGifts", typeof(VirtualStoreCurrencyGiveInitialAmount), typeof(BeaverGiveInitialItems));
			rGifts.GetComponent<VirtualStoreCurrencyGiveInitialAmount>().actionBeginEvent.handledEvent = gkSelectorHandleEvents.EEvent.Start;
			rGifts.GetComponent<BeaverGiveInitialItems>().actionBeginEvent.handledEvent = gkSelectorHandleEvents.EEvent.Start;
		}

		private static void BuildLoading()
		{
			BeaverLoadNextSceneOnFirstUpdate rLoadNext = new GameObject("Loading", typeof(LoadingScript)).AddComponent<BeaverLoadNextSceneOnFirstUpdate>();
			rLoadNext.sceneToLoad = new Object();
			rLoadNext.sceneToLoad.name = "Game";
		}
	}
}
