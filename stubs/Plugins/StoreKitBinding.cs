// Stand-in for StoreKit's binding (the iOS in-app purchase plugin). It answers unpaid: every purchase fails,
// unless a test sets `paid`. A product request answers with the identifiers asked for (no price is known here).
using System.Collections.Generic;
using UnityEngine;

public static class StoreKitBinding
{
	/// Set by tests only: purchases then go through.
	public static bool paid;

	public static bool canMakePayments()
	{
		return true;
	}

	public static void requestProductData(string[] a_oProductIdentifiers)
	{
		List<StoreKitProduct> oProducts = new List<StoreKitProduct>();
		foreach(string sIdentifier in a_oProductIdentifiers)
		{
			StoreKitProduct oProduct = new StoreKitProduct();
			oProduct.productIdentifier = sIdentifier;
			oProduct.title = sIdentifier;
			oProduct.description = "";
			oProduct.price = "N.A.";
			oProduct.currencySymbol = "";
			oProducts.Add(oProduct);
		}
		StoreKitManager.ProductListReceived(oProducts);
	}

	public static void purchaseProduct(string a_sProductIdentifier, int a_iQuantity)
	{
		if(paid)
		{
			Debug.Log("[storekit] purchase " + a_sProductIdentifier + ": paid");
			StoreKitManager.PurchaseSuccessful(a_sProductIdentifier, "", a_iQuantity);
		}
		else
		{
			Debug.Log("[storekit] purchase " + a_sProductIdentifier + ": not paid");
			StoreKitManager.PurchaseFailed("Payment failed");
		}
	}
}
