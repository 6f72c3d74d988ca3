// Stand-in for Tapjoy (the Tapjoy plugin): the offer wall shows as a printed line; the host's `tapjoy N`
// makes it report N points earned there.
using System;
using System.Globalization;
using UnityEngine;

public static class TapjoyPlugin
{
	/// Raised when the player has earned tap points.
	public static event Action<int> earnedTapPoints;

	public static void ShowOffers()
	{
		Debug.Log("[tapjoy] offer wall");
	}

	/// The host's hook: the player earned these points on the offer wall.
	public static void ReportEarnedTapPoints(int a_iPoints)
	{
		Debug.Log("[tapjoy] earned " + a_iPoints.ToString(CultureInfo.InvariantCulture) + " points");
		if(earnedTapPoints != null)
		{
			earnedTapPoints(a_iPoints);
		}
	}
}
