/*
 * End-to-end tests that drive the host through HostRun. The scripts use waits, taps at input
 * pixels or on named objects, key presses, show dumps and host commands, and the tests search the
 * printed output and the prefs file. The constants are shared steps: reaching the level menu,
 * opening the store and buying the item in the first row. Each test gets its own HostRun and so
 * starts on a first launch. Running twice on one HostRun keeps the prefs between the runs.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Beaver.Tests
{
	/// The start, the menus and the store, played through the host as a player does (jobs 1-3, 10-12, 14-19).
	public class MenuAndStoreTests
	{
		// Level menu buttons, in input pixels; store rows (ortho camera 100, rows of 26 or 30 units)
		private const string c_sToMenu = "wait 1;tap 240 160;wait 0.5;";
		private const string c_sOpenStore = "tap 400 278;wait 0.5;";
		private const string c_sBuyFirstItem = "tap 240 232;tap 416 176;";

		private static int Count(string a_sOutput, string a_sText)
		{
			// The text is escaped, so brackets, dots and "?" in the expected strings match
			// literally.
			return Regex.Matches(a_sOutput, Regex.Escape(a_sText)).Count;
		}

		[Fact]
		public void FirstLaunchGivesBucksAndItemsOnceAndTheIntroComesBackWithoutDuplicates()
		{
			using(HostRun oHost = new HostRun())
			{
				string sOutput = oHost.Run(c_sToMenu + "key escape;wait 0.5;show");
				Assert.Equal(1, Count(sOutput, "You've just earned 5000 Beaver Bucks!"));
				// Escape from the menu returns to the intro, so Intro is logged twice. The
				// starting grant alert still appears only once, and the GameCenterButton touch is
				// listed only once.
				Assert.Equal(2, Count(sOutput, "[level] 0 Intro"));
				Assert.Equal(1, Count(sOutput, "touch \"GameCenterButton\""));
				Assert.DoesNotContain("singleton", sOutput);
				string sPrefs = File.ReadAllText(oHost.prefsFile);
				// The first-launch grant is written as tab-separated key and value lines.
				Assert.Contains("ItemQuantity_CurrencyAmount\t5000", sPrefs);
				Assert.Contains("ItemQuantity_Dynamite\t5", sPrefs);
				Assert.Contains("ItemQuantity_Continue\t2", sPrefs);
			}
		}

		[Fact]
		public void ATapOnTheIntroOpensTheLevelMenu()
		{
			using(HostRun oHost = new HostRun())
			{
				string sOutput = oHost.Run("wait 1;show;tap 240 160;show");
				Assert.StartsWith("[level] 0 Intro", sOutput);
				// The intro shows no buttons; the first button appears only after the level menu
				// loads.
				Assert.DoesNotContain("button", sOutput.Substring(0, sOutput.IndexOf("[level] 1 LevelMenu")));
				Assert.Contains("button \"01-SheepSlide_UP\"", sOutput);
			}
		}

		[Fact]
		public void ALockedLevelOpensTheLevelCategoryAndOnceBoughtStartsThroughTheLoadingLevel()
		{
			using(HostRun oHost = new HostRun())
			{
				string sOutput = oHost.Run(c_sToMenu + "show;tap 240 175;wait 0.5;show;" + c_sBuyFirstItem
					+ "key escape;key escape;" + c_sOpenStore + "show;key escape;tap 60 275;wait 0.5;tap 240 160;wait 0.5;tap 240 175;wait 1");
				Assert.Contains("button \"01-RollingStones_LOCKED\"", sOutput);
				Assert.Contains("text Title: Level", sOutput);
				Assert.Contains("text Title: Shop", sOutput);
				// The level log must follow this order across the whole run, with (?s) letting .*
				// span lines.
				Assert.Matches("(?s)\\[level\\] 0 Intro.*\\[level\\] 1 LevelMenu.*\\[level\\] 0 Intro.*\\[level\\] 1 LevelMenu.*\\[level\\] 2 Loading.*\\[level\\] 3 Game", sOutput);
			}
		}

		[Fact]
		public void TheStoreListsTheCatalogTogglesDescriptionsAndHidesTheMenuBehindIt()
		{
			using(HostRun oHost = new HostRun())
			{
				string sOutput = oHost.Run(c_sToMenu + "show;" + c_sOpenStore + "show;tap 240 235;tap 240 232;show;tap 40 312;show;tap Return;show;tap Return;show",
					"--platform IPhonePlayer");
				// Each show begins with this level line. Piece 0 is what came before the first
				// show, and piece i is the i-th show.
				string[] oShows = sOutput.Split("level 1 LevelMenu");
				Assert.Contains("button \"Store\"", oShows[1]);
				Assert.DoesNotContain("CategoryName", oShows[1]);
				Assert.DoesNotContain("button", oShows[2]);
				// The store pauses the game under the VirtualStore name, and the menu buttons are
				// hidden.
				Assert.Contains("paused (VirtualStore)", oShows[2]);
				Assert.Matches("(?s)Title: Shop.*Amount: 5,000.*Bonus.*Upgrades.*Extras.*Skins.*Level.*Get Bucks", oShows[2]);
				Assert.Matches("(?s)Title: Bonus.*ItemTitle: Dynamite.*ItemDescriptionText.*UseItem.*ItemTitle: Magnetism", oShows[3]);
				Assert.Contains("Title: Get Bucks", oShows[4]);
				// The test passes IPhonePlayer, and the Get Bucks category then has no BuyBucks
				// text.
				Assert.DoesNotContain("text BuyBucks", oShows[4]);
				Assert.Matches("(?s)touch \"BuyBucks\".*Title: Shop.*CategoryName: Bonus", oShows[5]);
				Assert.Contains("button \"Store\"", oShows[6]);
				// The Return button belongs to the store only.
				Assert.DoesNotContain("\"Return\"", oShows[1] + oShows[6]);
			}
		}

		[Fact]
		public void BuyingNeedsEnoughBucksAndAnOwnedSkinIsEquipped()
		{
			using(HostRun oHost = new HostRun())
			{
				// Skins: Ninja (3000) bought then equipped; Level: Level 2 (5000) is more than the 2000 left
				string sOutput = oHost.Run(c_sToMenu + c_sOpenStore + "tap 240 110;tap 240 184;tap 416 128;tap 416 128;key escape;tap 240 69;" + c_sBuyFirstItem + "show");
				Assert.Contains("Amount: 2,000", sOutput);
				Assert.Contains("PopUpMessage: Not enough B-BUCKs ?!", sOutput);
				string sPrefs = File.ReadAllText(oHost.prefsFile);
				Assert.Contains("EquippedItem_BeaverSkin\tNinja", sPrefs);
				Assert.DoesNotContain("Level2", sPrefs);
			}
		}

		[Fact]
		public void UnpaidInAppPurchasesAlertAndCreditNothing()
		{
			using(HostRun oHost = new HostRun())
			{
				string sOutput = oHost.Run(c_sToMenu + c_sOpenStore + "tap 40 312;" + c_sBuyFirstItem + "tap 440 275;show");
				// Two unpaid purchases alert once each, and the balance stays at the first-launch
				// 5,000.
				Assert.Equal(2, Count(sOutput, "[alert] Purchase Error"));
				Assert.Contains("[storekit] purchase RemoveAds: not paid", sOutput);
				Assert.Contains("Amount: 5,000", sOutput);
			}
		}

		[Fact]
		public void TheOfferWallsPointsCreditBucksWithAnAlert()
		{
			using(HostRun oHost = new HostRun())
			{
				string sOutput = oHost.Run(c_sToMenu + c_sOpenStore + "tap 40 275;tapjoy 500;show");
				Assert.Contains("[tapjoy] offer wall", sOutput);
				Assert.Contains("You've just earned 500 Beaver Bucks!", sOutput);
				// 5,000 + 500 = 5,500.
				Assert.Contains("Amount: 5,500", sOutput);
			}
		}

		[Fact]
		public void TheLeaderboardButtonShowsGameCenterOrOpenFeintAfterALogin()
		{
			using(HostRun oHost = new HostRun())
			{
				Assert.Contains("[gamecenter] leaderboards (AllTime)", oHost.Run(c_sToMenu + "tap GameCenterButton"));
				// This second run uses the same prefs file with the Android platform. Two taps log
				// in once and show the leaderboards twice.
				string sAndroid = oHost.Run(c_sToMenu + "tap GameCenterButton;tap GameCenterButton", "--platform Android");
				Assert.Equal(1, Count(sAndroid, "[openfeint] player logged in"));
				Assert.Equal(2, Count(sAndroid, "[openfeint] leaderboards"));
			}
		}

		[Fact]
		public void TheGiftizButtonOpensGiftiz()
		{
			using(HostRun oHost = new HostRun())
			{
				Assert.Contains("[giftiz] Giftiz opens", oHost.Run(c_sToMenu + "tap GiftizButton"));
			}
		}

		[Fact]
		public void TheBackKeyGoesFromTheItemsToTheCategoriesOutOfTheStoreToTheIntroAndQuits()
		{
			using(HostRun oHost = new HostRun())
			{
				string sOutput = oHost.Run(c_sToMenu + c_sOpenStore + "tap 240 235;key escape;show;key escape;show;key escape;show;key escape;show");
				string[] oShows = sOutput.Split("\nlevel ");
				// Four escapes go items → categories → menu → intro → quit. The last show prints
				// nothing, leaving the prefix and three shows.
				Assert.Equal(4, oShows.Length);
				Assert.Contains("Title: Shop", oShows[1]);
				Assert.Contains("button \"Store\"", oShows[2]);
				Assert.StartsWith("0 Intro", oShows[3]);
			}
		}

		[Fact]
		public void BucksItemsAndTheEquippedSkinSurviveARestart()
		{
			using(HostRun oHost = new HostRun())
			{
				oHost.Run(c_sToMenu + c_sOpenStore + "tap 240 110;tap 240 184;tap 416 128;tap 416 128");
				// The second run reads the prefs of the first. There is no first-launch alert, and
				// the balance is 5,000 - 3,000 = 2,000.
				string sOutput = oHost.Run(c_sToMenu + c_sOpenStore + "show");
				Assert.DoesNotContain("[alert]", sOutput);
				Assert.Contains("Amount: 2,000", sOutput);
				Assert.Contains("EquippedItem_BeaverSkin\tNinja", File.ReadAllText(oHost.prefsFile));
			}
		}
	}
}
