// Stand-in for iAd (the iAd plugin's AdManager and its banner calls): there is no ad to show,
// so the banner never appears and, when asked for its hide/show events, it says so.
using System;
using UnityEngine;

public static class AdManager
{
	private static bool ms_bFireHideShowEvents;

	/// Raised when the banner appears (true) or goes (false), if fireHideShowEvents was asked for.
	public static event Action<bool> adViewDidChange;

	public static bool adViewIsShowing
	{
		get { return false; }
	}

	public static void fireHideShowEvents(bool a_bFire)
	{
		ms_bFireHideShowEvents = a_bFire;
	}

	public static void createAdBanner(bool a_bBannerOnBottom)
	{
		Debug.Log("[iad] no ad to show");
		if(ms_bFireHideShowEvents && adViewDidChange != null)
		{
			adViewDidChange(false);
		}
	}

	public static void destroyAdBanner()
	{
	}

	public static void rotateToOrientation(DeviceOrientation a_eOrientation)
	{
	}
}
