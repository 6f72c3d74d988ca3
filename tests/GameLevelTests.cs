/*
 * Drives the game with semicolon-separated command scripts, either through a HostRun, whose Run
 * returns text output, or in this process through PlayHere, after which objects are read with
 * GameObject.Find. Shown, Bucks and Touches pull values out of that output's 'text' and 'touch'
 * lines, one per show, in order. Most assertions therefore compare a value between shows, and most
 * scripts begin with c_sPlay.
 */
using System.Linq;
using System.Text.RegularExpressions;
using BeaverHost;
using UnityEngine;
using Xunit;

namespace Beaver.Tests
{
	/// The game level through the host: from the intro to level 1 of the level menu, then the player's part.
	public class GameLevelTests
	{
		/// <summary>
		/// Ends with ';' so a test can append its own commands straight after it.
		/// </summary>
		private const string c_sPlay = "wait 1;tap 240 160;wait 1;tap 80 175;wait 0.2;";

		/// The values a text showed, in order.
		private static string[] Shown(string a_sOutput, string a_sPattern)
		{
			// The Multiline anchors make the pattern cover the whole rest of the line, with an
			// optional \r for CRLF output, and callers escape their own parentheses. 'Field:
			// (\d+)' matches 'text Field: 120' but not 'text Field: 120 m', which only 'Field:
			// (\d+) m' matches.
			MatchCollection oMatches = Regex.Matches(a_sOutput, "^text " + a_sPattern + "\r?$", RegexOptions.Multiline);
			string[] oValues = new string[oMatches.Count];
			for(int i = 0; i < oMatches.Count; i++)
			{
				oValues[i] = oMatches[i].Groups[1].Value;
			}
			return oValues;
		}

		/// The same start in this process, where the level's objects can be read.
		private static void PlayHere()
		{
			// Reset comes first because the static state may still hold what an earlier test in
			// this process left, and seed 1 makes the random draws repeat.
			UnityPlayer.Reset();
			UnityPlayer.OpenPrefs(null);
			UnityPlayer.SetSeed(1);
			Levels.Register();
			UnityPlayer.Start(0);
			foreach(string sLine in c_sPlay.Split(';'))
			{
				Commands.Run(sLine);
			}
		}

		private static int[] Bucks(string a_sOutput)
		{
			// The distance lines end in ' m' and don't match this pattern, so only the bucks
			// count.
			return System.Array.ConvertAll(Shown(a_sOutput, @"Field: (\d+)"), int.Parse);
		}

		[Fact]
		public void ARunCreditsCoinsFiveBucksEachTheRaisedWaveRidesOverThemAndABonusItemGivesAmmo()
		{
			using(HostRun oHost = new HostRun())
			{
				// The shows come before and after 6 s of play, then 1 s and 9 s into the hold at
				// 240 300, then 3 s after the release.
				string sOutput = oHost.Run(c_sPlay + "show;wait 6;show;press 240 300;wait 1;show;wait 8;show;wait 3.8;release;wait 3;show");
				int[] oBucks = Bucks(sOutput);
				// For example, 100 then 115 passes, a gain of 3 times 5.
				Assert.True(oBucks[1] > oBucks[0] && (oBucks[1] - oBucks[0]) % 5 == 0);
				Assert.Equal(oBucks[2], oBucks[3]);
				Assert.Equal(new string[] { "5", "5", "5", "5", "6" }, Shown(sOutput, @"BonusSpeed\(Clone\): (\d+)"));
			}
		}

		[Fact]
		public void TheAccountingCertificateDoublesWhatTheCoinsCredit()
		{
			using(HostRun oPlain = new HostRun())
			using(HostRun oCertified = new HostRun())
			{
				int[] oPlainBucks = Bucks(oPlain.Run(c_sPlay + "show;wait 6;show"));
				// This script goes through other menus first and then ends with the same two steps
				// as c_sPlay, so both runs go on to the same show;wait 6;show.
				string sBuyCertificate = "wait 1;tap 240 160;wait 1;tapjoy 10000;wait 1;tap 400 278;wait 0.5;tap 240 152;wait 0.5;tap 240 184;wait 0.5;"
					+ "tap UseItem;wait 0.5;key escape;wait 0.3;key escape;wait 0.5;tap 80 175;wait 0.2;";
				int[] oCertifiedBucks = Bucks(oCertified.Run(sBuyCertificate + "show;wait 6;show"));
				Assert.True(oPlainBucks[1] > oPlainBucks[0]);
				Assert.Equal(2 * (oPlainBucks[1] - oPlainBucks[0]), oCertifiedBucks[1] - oCertifiedBucks[0]);
			}
		}

		[Fact]
		public void EachBonusButtonUsesOneAmmoThenWaitsForItsCooldown()
		{
			using(HostRun oHost = new HostRun())
			{
				// The shows are taken at the start, then after one tap of each button and a second
				// Dynamite tap 1 s later, then after a Dynamite tap about 10 s after the first.
				string sOutput = oHost.Run(c_sPlay + "show;tap BonusSwitch(Clone);tap BonusMagnetism(Clone);tap BonusSpeed(Clone);tap BonusBomb(Clone);"
					+ "tap BonusDynamite(Clone);wait 1;tap BonusDynamite(Clone);wait 0.1;show;wait 9;tap BonusDynamite(Clone);wait 0.1;show");
				Assert.Equal(new string[] { "5", "4", "4" }, Shown(sOutput, @"BonusSwitch\(Clone\): (\d+)"));
				Assert.Equal(new string[] { "5", "4", "4" }, Shown(sOutput, @"BonusBomb\(Clone\): (\d+)"));
				// Dynamite ends at 3 because the tap at 1 s used no ammo, while the one at about
				// 10 s did.
				Assert.Equal(new string[] { "5", "4", "3" }, Shown(sOutput, @"BonusDynamite\(Clone\): (\d+)"));
			}
		}

		[Fact]
		public void TheDynamiteBonusIsActivatedByItsType()
		{
			PlayHere();
			BonusManagerScript rBonusManager = GameObject.Find("Player").GetComponent<BonusManagerScript>();
			rBonusManager.ActivateButton(BonusManagerScript.EBonusType.Dynamite);
			// Entry 4 of ListBonus is taken to be the Dynamite one.
			Assert.False(rBonusManager.ListBonus[4].Usable);
		}

		[Fact]
		public void ASpriteAnimationThatDoesNotLoopStopsOnItsLastFrame()
		{
			UnityPlayer.Reset();
			GameObject rSprite = new GameObject("Sprite");
			new GameObject("Graphic", typeof(MeshFilter)).transform.parent = rSprite.transform;
			AnimPlayerScript rAnimation = rSprite.AddComponent<AnimPlayerScript>();
			rAnimation.uvAnimationTileX = 4;
			rAnimation.FirstFrame = 1;
			rAnimation.LastFrame = 4;
			rAnimation.loop = false;
			// The stub's mesh getter swaps in a single copy, and later mesh and sharedMesh calls
			// give that same copy, so this reference sees the uv written afterwards.
			Mesh rMesh = rSprite.transform.GetChild(0).GetComponent<MeshFilter>().mesh;
			Commands.Run("wait 1");
			// frames 1 to 3 of a sheet of 4 tiles: the last one begins at u 0.75
			Assert.Equal(new Vector2(0.75f, 0.0f), rMesh.uv[2]);
			rAnimation.ReInitAnim();
			// 0.25 is 1/4, the offset of frame 1 on a 4-tile row. Assert.Equal goes through the
			// stub Vector2's Equals, which allows a squared error below 1e-10.
			Assert.Equal(new Vector2(0.25f, 0.0f), rMesh.uv[2]);
			rAnimation.SetAtLastFrame();
			Assert.Equal(new Vector2(0.75f, 0.0f), rMesh.uv[2]);
		}

		[Fact]
		public void LosingEveryLifeEndsTheGameWithTheDistanceTheBonusMeterAndTheHighScore()
		{
			using(HostRun oHost = new HostRun())
			{
				string sOutput = oHost.Run(c_sPlay + "show;press 240 300;wait 150;show");
				// The stub's Messages writes 'Error: ' before each script exception it catches, so
				// this checks that none was caught.
				Assert.DoesNotContain("Error:", sOutput);
				Assert.Single(Shown(sOutput, "HighScoreText: (.*)"));
				Assert.Contains("text CenterScreenText: Game Over", sOutput);
				string sDistance = Shown(sOutput, @"CurrentScoreText: (\d+) m")[0];
				Assert.Contains("[gamecenter] score " + sDistance + " -> Beaver_HighScores_Level1", sOutput);
				Assert.Contains("[giftiz] mission complete", sOutput);
				Assert.Equal(new string[] { "1000" }, Shown(sOutput, @"BonusMeterText: (\d+)"));
				Assert.Contains("[gamecenter] score 6000 -> MaxBeaverBucks", sOutput);
				// The prefs file must hold HighScore_Level0, then a tab, then the distance shown.
				Assert.Contains("HighScore_Level0\t" + sDistance, System.IO.File.ReadAllText(oHost.prefsFile));
			}
		}

		[Fact]
		public void AHeartContinuesTheRunAfterTheGameOver()
		{
			using(HostRun oHost = new HostRun())
			{
				string sOutput = oHost.Run(c_sPlay + "wait 25;show;tap Heart(Clone);wait 3;show;wait 40;show");
				Assert.Equal(new string[] { "Game Over", "", "Game Over" }, Shown(sOutput, "CenterScreenText: (.*)"));
				// The Heart text is in two of the three shows, reading 2 before the tap and 1
				// after it.
				Assert.Equal(new string[] { "2", "1" }, Shown(sOutput, @"Heart\(Clone\): (\d+)"));
				string[] oDistances = Shown(sOutput, @"Field: (\d+) m");
				Assert.True(int.Parse(oDistances[1]) > int.Parse(oDistances[0]));
			}
		}

		[Fact]
		public void ThePauseMenuStopsTheRunResumesRetriesAndGoesBack()
		{
			using(HostRun oHost = new HostRun())
			{
				string sOutput = oHost.Run(c_sPlay + "wait 2;tap PauseButton(Clone);show;wait 2;show;tap ResumePauseButton(Clone);wait 1;show;"
					+ "tap PauseButton(Clone);tap RetryPauseButton(Clone);wait 0.5;tap InterstitialHelp(Clone);wait 0.1;show;"
					+ "tap PauseButton(Clone);tap BackPauseButton(Clone);wait 0.1;show");
				string[] oDistances = Shown(sOutput, @"Field: (\d+) m");
				// The first two distances are equal while paused, the third is larger after
				// resuming, and the fourth is smaller after the retry.
				Assert.Equal(oDistances[0], oDistances[1]);
				Assert.True(int.Parse(oDistances[2]) > int.Parse(oDistances[1]) && int.Parse(oDistances[3]) < int.Parse(oDistances[2]));
				Assert.Contains("touch \"ResumePauseButton(Clone)\"", sOutput);
				Assert.Contains("[level] 1 LevelMenu", sOutput);
			}
		}

		[Fact]
		public void ARetryPutsTheBackgroundPlansBackAtTheirDepths()
		{
			PlayHere();
			float[] oDepths = PlanDepths();
			foreach(string sLine in "wait 2;tap PauseButton(Clone);tap RetryPauseButton(Clone);wait 4".Split(';'))
			{
				Commands.Run(sLine);
			}
			// The start depths are also checked against fixed values, so a wrong start can't pass
			// just by being repeated.
			Assert.Equal(new float[] { 40, 50, 60, 70, 100 }, oDepths);
			Assert.Equal(oDepths, PlanDepths());
		}

		private static float[] PlanDepths()
		{
			// i from 0 to 4 gives PL00-01 to PL04-01, and their z values come out in that order.
			return Enumerable.Range(0, 5).Select(i => GameObject.Find("PL0" + i + "-01").transform.position.z).ToArray();
		}

		[Fact]
		public void ARetryShowsTheInterstitialAHelpClosedByATapOrByTimeAndAnAdEveryFifthTime()
		{
			using(HostRun oHost = new HostRun())
			{
				string sRetry = "tap PauseButton(Clone);tap RetryPauseButton(Clone);wait 0.5;tap InterstitialHelp(Clone);wait 0.1;";
				// There are five retries: the Game Over button's, three sRetry, and a last one.
				// The first and the fifth are each shown 1 s in, while paused on the interstitial,
				// and again after it has closed by time.
				string sOutput = oHost.Run(c_sPlay + "wait 25;tap RetryGameOverButton(Clone);wait 1;show;wait 2.5;show;" + sRetry + sRetry + sRetry
					+ "tap PauseButton(Clone);tap RetryPauseButton(Clone);wait 1;show;wait 5;show");
				Assert.Equal(new string[] { "level 3 Game, paused (Interstitial)", "level 3 Game", "level 3 Game, paused (Interstitial)", "level 3 Game" },
					Regex.Matches(sOutput, "^level .*?(?=\r?$)", RegexOptions.Multiline).Select(oMatch => oMatch.Value));
				Assert.Single(Shown(sOutput, "HelpText: (.*)"));
				Assert.Single(Shown(sOutput, "AdText: (.*)"));
				Assert.Equal("0 m", Shown(sOutput, @"Field: (\d+ m)")[0]);
				Assert.DoesNotContain("ScoreText", sOutput);
			}
		}

		[Fact]
		public void TheHUDMovesAsideForTheBannerUntilAdsAreRemoved()
		{
			using(HostRun oHost = new HostRun())
			{
				string sOutput = oHost.Run(c_sPlay + "show;tap StoreButton(Clone);wait 0.5;key escape;wait 0.3;tapjoy 30000;wait 0.1;show");
				Assert.Equal(new string[] { "created", "removed", "created", "removed" },
					Regex.Matches(sOutput, @"\[admob\] banner (\w+)").Select(oMatch => oMatch.Groups[1].Value));
				// The first [admob] line must come after the first '[level] 3 Game' line.
				Assert.True(sOutput.IndexOf("[admob]") > sOutput.IndexOf("[level] 3 Game"));
				Assert.Equal(new string[] { "282 62", "250 62" }, Touches(sOutput, "BonusSwitch(Clone)"));
			}
			using(HostRun oAndroid = new HostRun())
			{
				Assert.Contains("[admob] banner created phone320x50", oAndroid.Run(c_sPlay, "--platform Android"));
			}
		}

		private static string[] Touches(string a_sOutput, string a_sName)
		{
			// Unlike Shown, this escapes the name, so '(Clone)' is taken literally. For example,
			// 'touch "BonusSwitch(Clone)" tap 282 62' gives '282 62'.
			MatchCollection oMatches = Regex.Matches(a_sOutput, "^touch \"" + Regex.Escape(a_sName) + "\" tap (.*?)\r?$", RegexOptions.Multiline);
			string[] oPoints = new string[oMatches.Count];
			for(int i = 0; i < oMatches.Count; i++)
			{
				oPoints[i] = oMatches[i].Groups[1].Value;
			}
			return oPoints;
		}
	}
}
