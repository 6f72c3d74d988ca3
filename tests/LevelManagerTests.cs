/*
 * Checks that LevelManagerScript's per-level values (tilt, plan heights, placard animation) follow
 * the current level through InitLevel, NextLevel and Restart.
 */
using UnityEngine;
using Xunit;

namespace Beaver.Tests
{
	public class LevelManagerTests
	{
		[Fact]
		public void TheLevelTablesFollowTheStartLevelThroughRestartAndNextLevel()
		{
			UnityPlayer.Reset();
			LevelManagerScript rManager = new GameObject("Camera").AddComponent<LevelManagerScript>();
			rManager.InitLevel(1);
			Assert.Equal(1, rManager.GetCurrentLevel());
			Assert.Equal(5.0f, rManager.GetTiltLevel());
			// level 2's background plan 2 height: -50 lowered by the castle's -6.25; the placard plan lowered by 6.5
			Assert.Equal(-56.25f, rManager.GetHeightPlan(2));
			// 9 - 6.25 - 6.5 = -3.75.
			Assert.Equal(9.0f - 6.25f - 6.5f, rManager.GetHeightPlan(5));
			Assert.Equal(15.0f, rManager.GetHeightPlan(4));
			rManager.NextLevel();
			Assert.Equal(2, rManager.GetCurrentLevel());
			Assert.Equal(0.0f, rManager.GetTiltLevel());
			// Restart returns to the level InitLevel started, not to the previous one.
			rManager.Restart();
			Assert.Equal(1, rManager.GetCurrentLevel());
			rManager.NextLevel();
			rManager.NextLevel();
			rManager.NextLevel();
			rManager.NextLevel();
			rManager.NextLevel();
			// Five NextLevel calls from level 1 reach level 6, whose placard is animated.
			Assert.True(rManager.GetPlacardAnimated());
		}
	}
}
