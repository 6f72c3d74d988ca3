// Stand-in for AdMob's iOS binding (the AdMob iOS plugin): the banner and the interstitial are shown as printed lines.
using System.Globalization;
using UnityEngine;

public static class AdMobBinding
{
	private static bool ms_bBannerShown;
	private static bool ms_bInterstitialReady;

	public static void init(string a_sPublisherId)
	{
	}

	public static void createBanner(AdMobBannerType a_eType, float a_fX, float a_fY)
	{
		createBanner(a_eType, a_fX, a_fY, 1.0f, false);
	}

	public static void createBanner(AdMobBannerType a_eType, float a_fX, float a_fY, float a_fScale)
	{
		createBanner(a_eType, a_fX, a_fY, a_fScale, false);
	}

	public static void createBanner(AdMobBannerType a_eType, float a_fX, float a_fY, float a_fScale, bool a_bOnlyUpdate)
	{
		Debug.Log("[admob] banner " + (a_bOnlyUpdate && ms_bBannerShown ? "moved " : "created ") + a_eType + " at "
			+ a_fX.ToString(CultureInfo.InvariantCulture) + "," + a_fY.ToString(CultureInfo.InvariantCulture));
		ms_bBannerShown = true;
	}

	public static void destroyBanner()
	{
		if(ms_bBannerShown)
		{
			Debug.Log("[admob] banner removed");
		}
		ms_bBannerShown = false;
	}

	public static void rotateToOrientation(DeviceOrientation a_eOrientation)
	{
	}

	public static void requestInterstitalAd(string a_sInterstitialUnitId)
	{
		// Ready at once in this stub; the real binding fetches the ad over the network, so it is
		// ready only after it loads.
		ms_bInterstitialReady = true;
	}

	public static bool isInterstitialAdReady()
	{
		return ms_bInterstitialReady;
	}

	public static void showInterstitialAd()
	{
		if(ms_bInterstitialReady)
		{
			Debug.Log("[admob] interstitial shown");
		}
		ms_bInterstitialReady = false;
	}

	public static void registerAppDownloadWithiTunesAppId(string a_sITunesAppId)
	{
	}
}
