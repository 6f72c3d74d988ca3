/*
 * Unit tests for the core helpers: named pauses of game time that stack, eased Bezier
 * interpolation, weighted random choice, and saving and reloading prefs. Each test drives the
 * simulated player through UnityPlayer, which resets the scene, steps a frame, seeds the random
 * source or reopens the prefs file. Those calls come before the assertions that read the resulting
 * state.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Beaver.Tests
{
	public class GkCoreTests
	{
		[Fact]
		public void PausesStackByNameFreezeGameTimeAndLetTheRealDeltaRun()
		{
			UnityPlayer.Reset();
			UnityPlayer.Step();
			float fTime = Time.time;
			// Pauses stack by name. The name pushed last becomes the current one, so VirtualStore
			// sits on top of HUDManager.
			gkTime.Pause("HUDManager", true);
			gkTime.Pause("VirtualStore", true);
			Assert.True(gkTime.IsTheCurrentPauseName("VirtualStore"));
			Assert.False(gkTime.IsTheCurrentPauseName("HUDManager"));
			UnityPlayer.Step();
			// While paused, Time.deltaTime is 0 and Time.time stays frozen. gkTime.deltaTime still
			// reports the real step of 1/30 s.
			Assert.Equal(0.0f, Time.deltaTime);
			Assert.Equal(fTime, Time.time);
			Assert.Equal(1.0f / 30.0f, gkTime.deltaTime, 4);
			// Releasing the top name makes HUDManager current again. The game stays paused until
			// every pushed name is released.
			gkTime.Pause("VirtualStore", false);
			Assert.True(gkTime.paused);
			Assert.True(gkTime.IsTheCurrentPauseName("HUDManager"));
			gkTime.Pause("HUDManager", false);
			Assert.False(gkTime.paused);
			UnityPlayer.Step();
			Assert.True(Time.time > fTime);
		}

		[Fact]
		public void BezierStartsAtTheFirstPointEasesAndHoldsTheLastOne()
		{
			Vector3[] oPoints = { new Vector3(0, 0, 0), new Vector3(0, 10, 0), new Vector3(10, 10, 0) };
			gkInterpolate.Function rLinear = gkInterpolate.Ease(gkInterpolate.EaseType.Linear);
			Assert.Equal(oPoints[0], gkInterpolate.Bezier(rLinear, oPoints, 0.0f, 2.0f));
			// With linear easing, time 1 of a duration of 2 gives t = 0.5. The quadratic Bezier is
			// then 0.25·(0,0) + 0.5·(0,10) + 0.25·(10,10) = (2.5, 7.5).
			Assert.Equal(new Vector3(2.5f, 7.5f, 0), gkInterpolate.Bezier(rLinear, oPoints, 1.0f, 2.0f));
			// A time past the duration holds the last point instead of overshooting.
			Assert.Equal(oPoints[2], gkInterpolate.Bezier(rLinear, oPoints, 5.0f, 2.0f));
			// With the arguments 0, 1, 1, 2, the expected 0.25 is the square of one half.
			Assert.Equal(0.25f, gkInterpolate.Ease(gkInterpolate.EaseType.EaseInQuad)(0.0f, 1.0f, 1.0f, 2.0f));
		}

		[Fact]
		public void TheWeightedChoiceFollowsTheWeights()
		{
			// A fixed seed makes the 4000 draws reproducible.
			UnityPlayer.SetSeed(3);
			int[] oCounts = new int[3];
			for(int i = 0; i < 4000; i++)
			{
				oCounts[gkRandom.SelectIndexByProbabilities(new List<float> { 1.0f, 0.0f, 3.0f })]++;
			}
			// A weight of 0 is never chosen. Weights 3 and 1 should give a ratio near 3, with a
			// tolerance of 2.7 to 3.3 for this number of draws.
			Assert.Equal(0, oCounts[1]);
			Assert.InRange(oCounts[2] / (float)oCounts[0], 2.7f, 3.3f);
		}

		[Fact]
		public void PrefsSurviveASaveAndAReload()
		{
			string sFile = Path.GetTempFileName();
			UnityPlayer.OpenPrefs(sFile);
			gkPlayerPrefs.SetInt("Bucks", 5000);
			gkPlayerPrefs.SetString("EquippedItem_BeaverSkin", "Pirate");
			gkPlayerPrefs.Flush();
			// This change comes after the flush. Reopening the file drops it, so the saved 5000
			// comes back.
			gkPlayerPrefs.SetInt("Bucks", 1);
			UnityPlayer.OpenPrefs(sFile);
			Assert.Equal(5000, gkPlayerPrefs.GetInt("Bucks"));
			Assert.Equal("Pirate", gkPlayerPrefs.GetString("EquippedItem_BeaverSkin", "None"));
			// A missing key returns the given default.
			Assert.Equal(7, gkPlayerPrefs.GetInt("Missing", 7));
			UnityPlayer.OpenPrefs(null);
			File.Delete(sFile);
		}
	}
}
