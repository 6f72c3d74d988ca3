using System;
using System.Collections.Generic;
using UnityEngine;

namespace BeaverHost
{
	/// Level 3, the game: the player and what ItemManagerScript.Start and its callees look up, the prefabs they copy
	/// and the Resources they load, with the values the inspector would hold. Art is blank.
	public static class GameLevel
	{
		public static void Build()
		{
			RegisterResources();

			// The texts the player finds by name (the game over ones hidden until the game is over)
			Text(Make("Score", null), "Field", true);
			Text(Make("Distance", null), "Field", true);
			Text(Make("CurrentScore", null), "CurrentScoreText", false);
			Text(Make("HighScore", null), "HighScoreText", false);
			Text(Make("BonusMeter", null), "BonusMeterText", false);
			Text(Make("CenterScreen", null), "CenterScreenText", true);
			Text(Make("CenterScreenEffect", null), "CenterScreenEffectText", true);
			Make("GameOverPanel", null, typeof(MeshRenderer)).renderer.enabled = false;

			// The player, its graphic at child 0, and the wave it rides
			GameObject rPlayer = Make("Player", null, typeof(PlayerScript), typeof(WaterLevel), typeof(ItemManagerScript), typeof(ItemFactory),
				typeof(SkeletalImplementationScript), typeof(BonusManagerScript), typeof(LifeManager), typeof(HUDManager), typeof(Animation),
				typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource));
			Make("Graphic", rPlayer.transform, typeof(MeshFilter), typeof(MeshRenderer)).renderer.sharedMaterial = new Material((Shader)null);
			WaveScript rWave = Wave(rPlayer.GetComponent<WaterLevel>());

			PlayerScript rPlayerScript = rPlayer.GetComponent<PlayerScript>();
			rPlayerScript.SurfPrefab = Prefab("Surf", "Untagged");
			rPlayerScript.PafSound = new AudioClip();
			rPlayerScript.MalusPafSound = new AudioClip();
			rPlayerScript.GlingSound = new AudioClip();
			rPlayerScript.ExplosionSound = new AudioClip();
			rPlayerScript.SwitchSound = new AudioClip();
			rPlayer.GetComponent<WaterLevel>().Wave = rWave;

			GameObject rHalo = Prefab("SwitchHalo", "Untagged");
			rHalo.transform.localScale = Vector3.zero;
			rHalo.active = false;
			rPlayer.GetComponent<ItemManagerScript>().SwitchHaloPrefab = rHalo.transform;

			ItemFactory rFactory = rPlayer.GetComponent<ItemFactory>();
			rFactory.SmallCoinsPrefab = Prefab("SmallCoin", "Item", typeof(ItemScript), typeof(AnimPlayerScript));
			rFactory.CoinsPrefab = Prefab("Coin", "Item", typeof(ItemScript), typeof(AnimPlayerScript));
			rFactory.BigCoinsPrefab = Prefab("BigCoin", "Item", typeof(ItemScript), typeof(AnimPlayerScript));
			rFactory.SmallMalusPrefab = Prefab("SmallMalus", "Malus", typeof(ItemMalusScript), typeof(AnimPlayerScript));
			rFactory.MalusPrefab = Prefab("Malus", "Malus", typeof(ItemMalusScript), typeof(AnimPlayerScript));
			rFactory.BigMalusPrefab = Prefab("BigMalus", "Malus", typeof(ItemMalusScript), typeof(AnimPlayerScript));
			rFactory.SmallGlingPrefab = Prefab("SmallGling", "Untagged", typeof(AnimPlayerScript));
			rFactory.GlingPrefab = Prefab("Gling", "Untagged", typeof(AnimPlayerScript));
			rFactory.BigGlingPrefab = Prefab("BigGling", "Untagged", typeof(AnimPlayerScript));
			rFactory.SmallPafPrefab = Prefab("SmallPaf", "Untagged", typeof(AnimPlayerScript));
			rFactory.PafPrefab = Prefab("Paf", "Untagged", typeof(AnimPlayerScript));
			rFactory.BigPafPrefab = Prefab("BigPaf", "Untagged", typeof(AnimPlayerScript));
			rFactory.ExplosionPrefab = Prefab("Explosion", "Untagged", typeof(AnimPlayerScript));
			rFactory.ElementPrefab = Element("Element");
			rFactory.SmallElementPrefab = Element("SmallElement");
			rFactory.BombPrefab = Prefab("BombItem", "BonusItem", typeof(BonusItemScript));
			rFactory.MagnetPrefab = Prefab("MagnetItem", "BonusItem", typeof(BonusItemScript));
			rFactory.SpeedPrefab = Prefab("SpeedItem", "BonusItem", typeof(BonusItemScript));
			rFactory.SwitchPrefab = Prefab("SwitchItem", "BonusItem", typeof(BonusItemScript));
			rFactory.DynamitePrefab = Prefab("DynamiteItem", "BonusItem", typeof(BonusItemScript));
			rFactory.LaunchableDynamitePrefab = Prefab("LaunchableDynamite", "Time", typeof(TimeItemScript));
			rFactory.LifePrefab = Prefab("LifeItem", "LifeItem", typeof(LifeItemScript));

			// The skeleton the elements pile on: 8 floors of 5 points, 10 apart, and 4 points for the small ones
			SkeletalImplementationScript rSkeletal = rPlayer.GetComponent<SkeletalImplementationScript>();
			rSkeletal.Wave = rWave;
			rSkeletal.ExplosionSound = new AudioClip();
			rSkeletal.TestSkeleton = Prefab("SkeletonPoint", "Untagged").transform;
			rSkeletal.SkeletonElements = Make("SkeletonElements", null).transform;
			for(int i = 0; i < 40; i++)
			{
				Make("Point", rSkeletal.SkeletonElements).transform.position = new Vector3(-95.0f + 10.0f * (i % 5), -30.0f - 10.0f * (i / 5), 0.0f);
			}
			rSkeletal.SkeletonSmallElements = Make("SkeletonSmallElements", null).transform;
			for(int i = 0; i < 4; i++)
			{
				Make("Point", rSkeletal.SkeletonSmallElements).transform.position = new Vector3(-50.0f + 10.0f * (i % 2), -30.0f - 10.0f * (i / 2), 0.0f);
			}

			// The bonus buttons (Switch, Magnetism, Speed, Bomb, Dynamite as BonusManagerScript lists them), their timer and the heart
			BonusManagerScript rBonusManager = rPlayer.GetComponent<BonusManagerScript>();
			foreach(string sBonus in new string[] { "Switch", "Magnetism", "Speed", "Bomb", "Dynamite" })
			{
				GameObject rButton = Button("Bonus" + sBonus, "Bonus", 24.0f, typeof(BonusScript), typeof(AudioSource), typeof(TextMesh));
				Make("Timers", rButton.transform);
				rBonusManager.BonusPrefab.Add(UnityPlayer.MakePrefab(rButton).transform);
			}
			rBonusManager.BonusTimerPrefab = Prefab("BonusTimer", "Untagged", typeof(AnimPlayerScript)).transform;
			GameObject rHeart = Button("Heart", "Bonus", 20.0f, typeof(BonusScript), typeof(TextMesh));
			rHeart.GetComponent<BonusScript>().IndexBonus = 5;
			rBonusManager.HeartPrefab = UnityPlayer.MakePrefab(rHeart);
			rBonusManager.FlushSound = new AudioClip();

			// The lives, shown at the top left of the screen
			LifeManager rLifeManager = rPlayer.GetComponent<LifeManager>();
			rLifeManager.lifeContainerPrefab = Prefab("LifeContainer", "HUD");
			rLifeManager.lifeContainerDepth = 30.0f;
			rLifeManager.firstLifeContainerPosition.x = 0.05f;
			rLifeManager.firstLifeContainerPosition.y = 0.9f;
			rLifeManager.offsetBetweenLifeContainer.x = 0.06f;

			// The HUD buttons, with the indices HUDManager.ActivateButton reads: 0 pause, 1 store, 2 back, 3 retry, 4 resume
			HUDManager rHUD = rPlayer.GetComponent<HUDManager>();
			rHUD.PauseButtonPrefab = HUDButton("PauseButton", "HUD", 0, 20.0f);
			rHUD.StorePauseButtonPrefab = HUDButton("StorePauseButton", "Pause", 1, 14.0f);
			rHUD.BackPauseButtonPrefab = HUDButton("BackPauseButton", "Pause", 2, 14.0f);
			rHUD.RetryPauseButtonPrefab = HUDButton("RetryPauseButton", "Pause", 3, 14.0f);
			rHUD.ResumePauseButtonPrefab = HUDButton("ResumePauseButton", "Pause", 4, 14.0f);
			rHUD.BackGameOverButtonPrefab = HUDButton("BackGameOverButton", "HUD", 2, 20.0f);
			rHUD.RetryGameOverButtonPrefab = HUDButton("RetryGameOverButton", "HUD", 3, 20.0f);
			GameObject rStoreButton = Button("StoreButton", "HUD", 24.0f, typeof(StoreButtonScript));
			rStoreButton.GetComponent<StoreButtonScript>().IndexButton = 1;
			rHUD.StoreButtonPrefab = UnityPlayer.MakePrefab(rStoreButton);
			rHUD.LayerPausePrefab = UnityPlayer.MakePrefab(Make("PauseLayer", null, typeof(MeshRenderer)));
			rHUD.LayerPausePrefab.tag = "Pause";
		}

		/// The Resources the game loads by path, registered once: the skeleton's root animation, the malus materials
		/// (whose texture width sets the malus frame rate), a sound in each element sound folder, and the patterns.
		private static void RegisterResources()
		{
			if(Resources.Load("Anim/RootAnimation") != null)
			{
				return;
			}
			AnimationClip rRootAnimation = new AnimationClip();
			rRootAnimation.length = 2.0f;
			Resources.Register("Anim/RootAnimation", rRootAnimation);
			for(int i = 1; i <= 5; i++)
			{
				Material rMalus = new Material((Shader)null);
				rMalus.mainTexture = new Texture2D(128, 128);
				Resources.Register("Materials/Malus/Level" + i, rMalus);
			}
			foreach(string sFolder in new string[] { "Level1/House", "Level1/Sheep", "Level3/Rhino", "Level4/Elephant", "Level4/Hippo",
				"Level4/Palmier", "Level4/Monkey", "Level4/Panda", "Level5/Truck", "Level5/Car" })
			{
				Resources.Register("Sounds/" + sFolder + "/Sound", new AudioClip());
			}
			// Children at their offsets from the pattern's start, on the line the beaver rides when the wave rests (y -9)
			Pattern("Pattern Coins/Easy/Line", "SmallCoin", 0, -9, "SmallCoin", 10, -9, "SmallCoin", 20, -9, "SmallCoin", 30, -9, "SmallCoin", 40, -9);
			Pattern("Pattern Coins/Medium/Line", "MediumCoin", 0, -9, "Dynamite", 20, -9, "MediumCoin", 40, -9);
			Pattern("Pattern Coins/Hard/Arc", "MediumCoin", 0, -9, "BigCoin", 20, 30, "MediumCoin", 40, -9);
			Pattern("Pattern Malus/Easy/One", "SmallMalus", 0, -9);
			Pattern("Pattern Malus/Medium/Two", "MediumMalus", 0, -9, "SmallMalus", 40, 30);
			Pattern("Pattern Malus/Hard/Three", "BigMalus", 0, -9, "SmallMalus", 40, 30, "MediumMalus", 80, -9);
		}

		/// A pattern prefab: children tagged with what ItemManagerScript.AddItems makes of them, as (tag, x, y) triples.
		private static void Pattern(string a_sPath, params object[] a_oChildren)
		{
			GameObject rPattern = Make(a_sPath.Substring(a_sPath.LastIndexOf('/') + 1), null);
			for(int i = 0; i < a_oChildren.Length; i += 3)
			{
				GameObject rChild = Make((string)a_oChildren[i], rPattern.transform);
				rChild.tag = (string)a_oChildren[i];
				rChild.transform.position = new Vector3((int)a_oChildren[i + 1], (int)a_oChildren[i + 2], 0.0f);
			}
			Resources.Register("Prefabs/Patterns/" + a_sPath, UnityPlayer.MakePrefab(rPattern));
		}

		/// The wave: its mesh, sound, two particle children and the animations SkeletalImplementationScript plays.
		/// WaveContinueAnimation brings the beaver back on the wave (MovePlayer) and then restarts the run (Continue).
		private static WaveScript Wave(WaterLevel a_rWater)
		{
			GameObject rWave = Make("Wave", null, typeof(WaveScript), typeof(MeshFilter), typeof(MeshRenderer), typeof(AudioSource), typeof(Animation));
			rWave.GetComponent<WaveScript>().Water = a_rWater;
			Make("Splash", rWave.transform, typeof(ParticleEmitter));
			Make("Foam", rWave.transform, typeof(ParticleEmitter));
			Animation rAnimation = rWave.animation;
			rAnimation.playAutomatically = false;
			rAnimation.AddClip(new AnimationClip(), "WaveAnimation");
			AnimationClip rContinue = new AnimationClip();
			rContinue.length = 2.0f;
			AnimationEvent rMovePlayer = new AnimationEvent();
			rMovePlayer.functionName = "MovePlayer";
			rMovePlayer.time = 0.5f;
			rContinue.AddEvent(rMovePlayer);
			AnimationEvent rRestart = new AnimationEvent();
			rRestart.functionName = "Continue";
			rRestart.time = 1.5f;
			rContinue.AddEvent(rRestart);
			rAnimation.AddClip(rContinue, "WaveContinueAnimation");
			return rWave.GetComponent<WaveScript>();
		}

		/// An element prefab: its script, animation and sounds (one for the wave, one standing).
		private static GameObject Element(string a_sTag)
		{
			GameObject rElement = Prefab(a_sTag, a_sTag, typeof(ElementScript), typeof(AnimPlayerScript), typeof(PlayRandomSound));
			rElement.GetComponent<PlayRandomSound>().ListWaveSounds.Add(new AudioClip());
			rElement.GetComponent<PlayRandomSound>().ListStandSounds.Add(new AudioClip());
			return rElement;
		}

		/// A HUD button prefab taken by OnClickScript.
		private static GameObject HUDButton(string a_sName, string a_sTag, int a_iIndex, float a_fSize)
		{
			GameObject rButton = Button(a_sName, a_sTag, a_fSize, typeof(OnClickScript));
			rButton.GetComponent<OnClickScript>().IndexButton = a_iIndex;
			return UnityPlayer.MakePrefab(rButton);
		}

		/// A button: its touch zone is its unit quad, scaled to its size in world units.
		private static GameObject Button(string a_sName, string a_sTag, float a_fSize, params Type[] a_oComponents)
		{
			GameObject rButton = BeaverHost.Build.Quad(a_sName, null, Vector3.zero, new Vector2(a_fSize, a_fSize), a_oComponents);
			rButton.tag = a_sTag;
			return rButton;
		}

		/// A prefab with its scripts and tag, and its graphic at child 0.
		private static GameObject Prefab(string a_sName, string a_sTag, params Type[] a_oComponents)
		{
			GameObject rPrefab = Make(a_sName, null, a_oComponents);
			rPrefab.tag = a_sTag;
			Make("Graphic", rPrefab.transform, typeof(MeshFilter), typeof(MeshRenderer));
			return UnityPlayer.MakePrefab(rPrefab);
		}

		/// A text at child 0.
		private static void Text(GameObject a_rParent, string a_sName, bool a_bShown)
		{
			Make(a_sName, a_rParent.transform, typeof(TextMesh), typeof(MeshRenderer)).renderer.enabled = a_bShown;
		}

		private static GameObject Make(string a_sName, Transform a_rParent, params Type[] a_oComponents)
		{
			return BeaverHost.Build.Object(a_sName, a_rParent, Vector3.zero, a_oComponents);
		}
	}
}
