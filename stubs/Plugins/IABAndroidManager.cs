// Stand-in for Android billing's manager (the Android in-app billing plugin): the events IABAndroid's answers raise.
using System;

/// <summary>
/// Raised only from IABAndroid's calls, within those calls, not from the store as in the plugin.
/// </summary>
public static class IABAndroidManager
{
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
#pragma warning disable 67 // never raised here: nobody cancels
	public static event Action<string> purchaseCancelledEvent;
#pragma warning restore 67
	public static event Action<bool> billingSupportedEvent;

	internal static void PurchaseSucceeded(string a_sProductId)
	{
		if(purchaseSucceededEvent != null)
		{
			purchaseSucceededEvent(a_sProductId);
		}
	}

	internal static void PurchaseFailed(string a_sProductId)
	{
		if(purchaseFailedEvent != null)
		{
			purchaseFailedEvent(a_sProductId);
		}
	}

	internal static void BillingSupported(bool a_bSupported)
	{
		if(billingSupportedEvent != null)
		{
			billingSupportedEvent(a_bSupported);
		}
	}
}
