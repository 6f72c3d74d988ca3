// Stand-in for Giftiz (the Giftiz plugin): the button's state, its tap, the mission and the in-app purchases it is told of.
// A completed mission puts the badge on the button; a tap opens Giftiz and takes it off.
using System.Globalization;
using UnityEngine;

public static class GiftizBinding
{
	public enum GiftizButtonState
	{
		NOT_REGISTERED,
		NAKED,
		BADGE,
		WARNING
	}

	public static GiftizButtonState giftizButtonState = GiftizButtonState.NAKED;

	public static void buttonClicked()
	{
		Debug.Log("[giftiz] Giftiz opens");
		giftizButtonState = GiftizButtonState.NAKED;
	}

	public static void missionComplete()
	{
		Debug.Log("[giftiz] mission complete");
		giftizButtonState = GiftizButtonState.BADGE;
	}

	public static void inAppPurchase(float a_fPrice)
	{
		Debug.Log("[giftiz] in-app purchase " + a_fPrice.ToString(CultureInfo.InvariantCulture));
	}
}
