/*
 * Tests of the platform services the game calls: in-app purchases, ads removal, Tapjoy points, ad
 * banners and leaderboards. Start resets the player, reopens the prefs with null, sets the
 * platform and clears the static adsRemoved flag. Output swaps Console.Out for a StringWriter to
 * capture what the services print, which is alerts marked "[alert]" and service logs tagged in
 * brackets. A payment goes through only while StoreKitBinding.paid or IABAndroid.paid is set.
 * Tests set the flag in a try and clear it in a finally, and clear adsRemoved before returning.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using BeaverHost;
using UnityEngine;
using Xunit;

namespace Beaver.Tests
{
	public class GkServicesTests
	{
		private static void Start(RuntimePlatform a_ePlatform)
		{
			UnityPlayer.Reset();
			UnityPlayer.OpenPrefs(null);
			UnityPlayer.platform = a_ePlatform;
			gkAdRemoveAdsPlugin.adsRemoved = false;
		}

		private static string Output(Action a_rAction)
		{
			TextWriter rConsole = Console.Out;
			StringWriter oOutput = new StringWriter();
			Console.SetOut(oOutput);
			try
			{
				a_rAction();
			}
			finally
			{
				// The console is restored in the finally, so an exception in the action still
				// leaves Console.Out as it was.
				Console.SetOut(rConsole);
			}
			return oOutput.ToString();
		}

		#region Remove ads and in-app purchases
		[Fact]
		public void APaidBucksPackCreditsTheBucksAndRemovesTheAds()
		{
			Start(RuntimePlatform.IPhonePlayer);
			new GameObject("Purchases").AddComponent<gkInAppPurchaseManager>();
			VirtualStoreItem oPack = new VirtualStoreItem();
			// The currency identifier makes this pack credit bucks instead of an item.
			oPack.identifier = VirtualStoreCurrency.currencyAmountIdentifier;
			oPack.isInAppPurchase = true;
			oPack.inAppPurchaseNameIPhone = "BucksPack1";
			oPack.quantity = 10000;
			// The unpaid attempt prints the error alert and credits nothing.
			Assert.Contains("[alert] Purchase Error", Output(delegate { VirtualStore.BuyItem(oPack); }));
			Assert.Equal(0, VirtualStoreCurrency.currencyAmount);
			Assert.False(gkAdRemoveAdsPlugin.adsRemoved);
			StoreKitBinding.paid = true;
			try
			{
				VirtualStore.BuyItem(oPack);
			}
			finally
			{
				StoreKitBinding.paid = false;
			}
			Assert.Equal(10000, VirtualStoreCurrency.currencyAmount);
			// A paid bucks pack is expected to remove the ads as well.
			Assert.True(gkAdRemoveAdsPlugin.adsRemoved);
			gkAdRemoveAdsPlugin.adsRemoved = false;
		}

		[Fact]
		public void RemoveAdsUnpaidAlertsAndKeepsTheAdsPaidRemovesThemForGood()
		{
			Start(RuntimePlatform.IPhonePlayer);
			new GameObject("AdMob").AddComponent<gkAdMobBannerManager>();
			// A banner is shown first so the tests can see whether it gets removed.
			gkAdMobBannerManager.BannerActive = true;
			new GameObject("RemoveAds").AddComponent<gkAdRemoveAdsManager>();

			string sOutput = Output(gkAdRemoveAdsManager.BuyRemoveAds);
			Assert.Contains("[alert] Purchase Error | Payment failed | OK", sOutput);
			Assert.DoesNotContain("[admob] banner removed", sOutput);
			Assert.False(gkAdRemoveAdsPlugin.adsRemoved);
			// Neither the failed nor the paid flow leaves gkTime paused.
			Assert.False(gkTime.paused);

			StoreKitBinding.paid = true;
			try
			{
				sOutput = Output(gkAdRemoveAdsManager.BuyRemoveAds);
			}
			finally
			{
				StoreKitBinding.paid = false;
			}
			Assert.Contains("[admob] banner removed", sOutput);
			Assert.DoesNotContain("[alert]", sOutput);
			Assert.False(gkTime.paused);

			UnityPlayer.Reset();
			gkAdRemoveAdsPlugin.adsRemoved = false;
			new GameObject("RemoveAds").AddComponent<gkAdRemoveAdsManager>();
			// The removal outlives UnityPlayer.Reset: a freshly added manager turns adsRemoved
			// back on.
			Assert.True(gkAdRemoveAdsPlugin.adsRemoved);
			gkAdRemoveAdsPlugin.adsRemoved = false;
		}

		[Fact]
		public void APurchaseAnswersFailedWithTheErrorAlertUnlessPaidOnEachPlatform()
		{
			foreach(RuntimePlatform ePlatform in new[] { RuntimePlatform.IPhonePlayer, RuntimePlatform.Android })
			{
				Start(ePlatform);
				new GameObject("Purchases").AddComponent<gkInAppPurchaseManager>();
				List<string> oAnswers = new List<string>();
				gkInAppPurchase.PurchaseCallback rCallback = delegate(bool bSuccess, string sProduct) { oAnswers.Add(bSuccess + " " + sProduct); };

				Assert.Contains("[alert] Purchase Error |", Output(delegate { gkInAppPurchase.Purchase("BucksPack1", rCallback); }));
				// Both flags are set, so whichever platform binding is in use is paid.
				StoreKitBinding.paid = IABAndroid.paid = true;
				try
				{
					Assert.DoesNotContain("[alert]", Output(delegate { gkInAppPurchase.Purchase("BucksPack1", rCallback); }));
				}
				finally
				{
					StoreKitBinding.paid = IABAndroid.paid = false;
				}
				// The callback first gets the failure, then the success, each with the product id.
				Assert.Equal(new[] { "False BucksPack1", "True BucksPack1" }, oAnswers);
			}
		}

		[Fact]
		public void AProductRequestAnswersWithTheProductsAskedForOnTheIPhoneOnly()
		{
			foreach(RuntimePlatform ePlatform in new[] { RuntimePlatform.IPhonePlayer, RuntimePlatform.Android })
			{
				Start(ePlatform);
				new GameObject("Purchases").AddComponent<gkInAppPurchaseManager>();
				List<string> oAnswers = new List<string>();
				gkInAppPurchase.RequestProductData(new List<string> { "BucksPack1", "RemoveAds" }, delegate(bool bSuccess, List<gkInAppPurchaseProduct> oProducts)
				{
					oAnswers.Add(bSuccess + ":" + string.Join(",", oProducts.ConvertAll(delegate(gkInAppPurchaseProduct rProduct) { return rProduct.productIdentifier; })));
				});
				// The answer comes back before RequestProductData returns, with the flag already
				// cleared and exactly one callback made.
				Assert.False(gkInAppPurchase.isRequestingProductData);
				// The iPhone answers with both ids. Android answers with a failure and an empty
				// list.
				Assert.Equal(ePlatform == RuntimePlatform.IPhonePlayer ? "True:BucksPack1,RemoveAds" : "False:", Assert.Single(oAnswers));
			}
		}
		#endregion

		#region Tapjoy
		[Fact]
		public void TapjoyPointsCreditBucksWithAnAlertAndRemoveTheAdsAt30000()
		{
			Start(RuntimePlatform.IPhonePlayer);
			new GameObject("TapjoyListener").AddComponent<TapjoyListener>();

			string sOutput = Output(delegate { Commands.Run("tapjoy 5000"); });
			// 30000 - 5000 = 25000 points are still needed for the ads removal.
			Assert.Contains("[alert] Congratulations! | You've just earned 5000 Beaver Bucks! 25000 remaining to remove ads. | OK", sOutput);
			Assert.Equal(5000, VirtualStoreCurrency.currencyAmount);
			Assert.False(gkAdRemoveAdsPlugin.adsRemoved);

			// 5000 + 25000 reaches 30000, which grants the removal.
			sOutput = Output(delegate { Commands.Run("tapjoy 25000"); });
			Assert.Contains("You win the ads removal!", sOutput);
			Assert.Equal(30000, VirtualStoreCurrency.currencyAmount);
			Assert.True(gkAdRemoveAdsPlugin.adsRemoved);
			gkAdRemoveAdsPlugin.adsRemoved = false;
		}
		#endregion

		#region Banners
		[Fact]
		public void BannersGoOnAndOffWithAdMobStandingInWhileIAdHasNoAd()
		{
			Start(RuntimePlatform.IPhonePlayer);
			GameObject rAds = new GameObject("Ads");
			rAds.active = false;
			gkAdMobBannerManager rAdMob = rAds.AddComponent<gkAdMobBannerManager>();
			rAdMob.createBannerOnAwake = false;
			rAdMob.bannerActive = true;
			rAds.AddComponent<gkAdIAdBannerManager>().bannerActive = true;
			rAds.AddComponent<gkAdFallbackOnAdMob>();

			// iAd has no ad to show, so the fallback creates an AdMob banner in its place.
			Assert.Matches("\\[iad\\] no ad to show\\s+\\[admob\\] banner created SmartBanner at 80,270", Output(delegate { rAds.active = true; }));
			Assert.Contains("[admob] banner removed", Output(delegate { gkAdMobBannerManager.BannerActive = false; }));
			Assert.Contains("[admob] banner created", Output(delegate { gkAdMobBannerManager.BannerActive = true; }));
			// Disabling the fallback removes the AdMob banner it created.
			Assert.Contains("[admob] banner removed", Output(delegate { rAds.GetComponent<gkAdFallbackOnAdMob>().enabled = false; }));

			gkAdRemoveAdsPlugin.adsRemoved = true;
			// With the ads removed, creating a banner prints no AdMob log at all.
			Assert.DoesNotContain("[admob]", Output(delegate { gkAdMobBannerManager.CreateAdBanner(); }));
			gkAdRemoveAdsPlugin.adsRemoved = false;
		}
		#endregion

		#region Leaderboards
		[Fact]
		public void ScoresReachGameCenterOnTheIPhoneAndOpenFeintAfterALoginOnAndroid()
		{
			Start(RuntimePlatform.IPhonePlayer);
			Assert.Contains("[gamecenter] score 1234 -> Beaver_HighScores_Level1", Output(delegate { BeaverGameCenter.ReportDistance(1234, 0); }));

			Start(RuntimePlatform.Android);
			new GameObject("OpenFeint").AddComponent<gkOpenFeintManager>();
			// On Android the score goes to OpenFeint. Showing the leaderboard twice logs in only
			// once but shows it twice.
			string sOutput = Output(delegate
			{
				BeaverGameCenter.ReportDistance(1234, 0);
				gkGameCenterBinding.showLeaderboardWithTimeScope(gkGameCenterBinding.ELeaderboardTimeScope.AllTime);
				gkGameCenterBinding.showLeaderboardWithTimeScope(gkGameCenterBinding.ELeaderboardTimeScope.AllTime);
			});
			Assert.Contains("[openfeint] score 1234 -> 1027127", sOutput);
			Assert.Single(Regex.Matches(sOutput, "logged in"));
			Assert.Equal(2, Regex.Matches(sOutput, "\\[openfeint\\] leaderboards").Count);
		}
		#endregion
	}
}
