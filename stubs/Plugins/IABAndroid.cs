// Stand-in for Android billing (the Android in-app billing plugin). Billing is supported and answers unpaid:
// every purchase fails, unless a test sets `paid`.
using UnityEngine;

public static class IABAndroid
{
	/// Set by tests only: purchases then go through.
	public static bool paid;

	public static void init(string a_sPublicKey)
	{
		IABAndroidManager.BillingSupported(true);
	}

	public static void purchaseProduct(string a_sProductId)
	{
		if(paid)
		{
			Debug.Log("[billing] purchase " + a_sProductId + ": paid");
			IABAndroidManager.PurchaseSucceeded(a_sProductId);
		}
		else
		{
			Debug.Log("[billing] purchase " + a_sProductId + ": not paid");
			IABAndroidManager.PurchaseFailed(a_sProductId);
		}
	}
}
