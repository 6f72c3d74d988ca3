// Stand-in for AdMob's Android binding (the AdMob Android plugin): the banner and the interstitial are shown as printed lines.
using System.Globalization;
using UnityEngine;

public static class AdMobAndroid
{
	private static bool ms_bBannerShown;
	private static bool ms_bInterstitialReady;

	public static void init(string a_sPublisherId)
	{
	}

	public static float getScreenDensity()
	{
		// Fixed at 1 in this stub; the real binding reports the device's screen density.
		return 1.0f;
	}

	public static void createBanner(AdMobAndroidAd a_eType, float a_fX, float a_fY)
	{
		Debug.Log("[admob] banner created " + a_eType + " at " + a_fX.ToString(CultureInfo.InvariantCulture) + "," + a_fY.ToString(CultureInfo.InvariantCulture));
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

	public static void requestInterstital(string a_sInterstitialUnitId)
	{
		ms_bInterstitialReady = true;
	}

	public static bool isInterstitalReady()
	{
		return ms_bInterstitialReady;
	}

	public static void displayInterstital()
	{
		if(ms_bInterstitialReady)
		{
			Debug.Log("[admob] interstitial shown");
		}
		ms_bInterstitialReady = false;
	}
}
