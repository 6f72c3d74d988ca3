// Stand-in for StoreKit's manager (the iOS in-app purchase plugin): the events StoreKitBinding's answers raise.
using System;
using System.Collections.Generic;

/// <summary>
/// Events fire only from StoreKitBinding's calls, within those calls, not from the App Store as in
/// the plugin.
/// </summary>
public static class StoreKitManager
{
	public static event Action<List<StoreKitProduct>> productListReceived;
	public static event Action<string, string, int> purchaseSuccessful;
	public static event Action<string> purchaseFailed;
#pragma warning disable 67 // never raised here: a product request always answers, and nobody cancels
	public static event Action<string> productListRequestFailed;
	public static event Action<string> purchaseCancelled;
#pragma warning restore 67

	internal static void ProductListReceived(List<StoreKitProduct> a_oProducts)
	{
		if(productListReceived != null)
		{
			productListReceived(a_oProducts);
		}
	}

	internal static void PurchaseSuccessful(string a_sProductIdentifier, string a_sReceipt, int a_iQuantity)
	{
		if(purchaseSuccessful != null)
		{
			purchaseSuccessful(a_sProductIdentifier, a_sReceipt, a_iQuantity);
		}
	}

	internal static void PurchaseFailed(string a_sError)
	{
		if(purchaseFailed != null)
		{
			purchaseFailed(a_sError);
		}
	}
}
