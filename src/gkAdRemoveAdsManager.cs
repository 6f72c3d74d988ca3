/*
 * Runs the remove-ads in-app purchase and keeps its result. Awake loads the stored flag into
 * gkAdRemoveAdsPlugin.adsRemoved, and a purchase moves through StoreKit events from product
 * request to purchase. While a purchase is in flight, gkTime is paused under "RemoveAds" and an
 * activity view is shown. Each end path unsubscribes the handlers, hides the view and unpauses.
 */
using UnityEngine;

using System.Collections.Generic;

public class gkAdRemoveAdsManager : MonoBehaviour {

	private static	bool		ms_bInRemoveAdsPurchasing = false;
	private static gkAdRemoveAdsManager ms_oInstance;
	
	void Awake() {
		if(ms_oInstance == null) {
			ms_oInstance = this;
		} else {
			Debug.LogWarning("" + typeof(gkAdRemoveAdsManager) + " is a singleton class.\n" +	"You can't instantiate it more than once.");
			Destroy(gameObject);
		}
		
		InitializeRemoveAds();
	}
	
	
	private static void InitializeRemoveAds() {
		ms_bInRemoveAdsPurchasing = false;
		// Any stored value other than 0 counts as removed.
		if(gkPlayerPrefs.GetInt("AreAdsRemoved") == 0) {
			gkAdRemoveAdsPlugin.adsRemoved	= false;
		} else {
			gkAdRemoveAdsPlugin.adsRemoved	= true;
		}
	}
	
	public static void ForceRemoveAds() {
		ExecuteRemoveAds();
	}
	
	public static void BuyRemoveAds() {
		// Only an iPhone with purchase support starts a purchase, and the in-flight flag stops a
		// second one until the first ends.
		if(Application.platform == RuntimePlatform.IPhonePlayer && !ms_bInRemoveAdsPurchasing && gkInAppPurchaseManager.isInAppPurchaseSupported) {
			
			ms_bInRemoveAdsPurchasing = true;
			
			gkTime.Pause("RemoveAds", true);
			gkEtceteraBinding.showActivityView();
			
			StoreKitManager.productListReceived	+= RemoveAdsReceived;
			StoreKitManager.productListRequestFailed += InAppPurchaseError;
			gkInAppPurchaseBinding.requestProductData("RemoveAds");
		}
	}
	
	private static void RemoveAdsReceived(List<StoreKitProduct> productList) {
		// Only the first product is checked; an empty list or a different id is handled as an
		// error, which unsubscribes and unpauses.
		if(productList.Count > 0 && productList[0].productIdentifier == "RemoveAds") {
			
			// Listeners move from the product-list events to the purchase events before the
			// purchase starts.
			StoreKitManager.productListReceived	-= RemoveAdsReceived;
			StoreKitManager.productListRequestFailed -= InAppPurchaseError;
			
			StoreKitManager.purchaseSuccessful += RemoveAdsPurchased;
			StoreKitManager.purchaseFailed += InAppPurchaseError;
			StoreKitManager.purchaseCancelled += InAppPurchaseCancelled;
			
			gkInAppPurchaseBinding.purchaseProduct("RemoveAds");
		} else {
			InAppPurchaseError("Product not found.");
		}
	}
	
	private static void RemoveAdsPurchased(string productIdentifier, string receipt, int quantity) {
		// Events for other products are ignored and leave the purchase in flight.
		if(productIdentifier == "RemoveAds") {
			StoreKitManager.purchaseSuccessful  -= RemoveAdsPurchased;
			StoreKitManager.purchaseFailed      -= InAppPurchaseError;
			StoreKitManager.purchaseCancelled -= InAppPurchaseCancelled;
			
			if(quantity > 0) {
				ExecuteRemoveAds();
			}
				
			gkEtceteraBinding.hideActivityView();
			
			gkTime.Pause("RemoveAds", false);
		}
	}
	
	public static void  InAppPurchaseError(string a_rError) {
		// Removes every handler from both stages; removing one that was never added changes
		// nothing, so this works from either stage.
		StoreKitManager.productListReceived -= RemoveAdsReceived;
		StoreKitManager.productListRequestFailed -= InAppPurchaseError;
		
		StoreKitManager.purchaseSuccessful -= RemoveAdsPurchased;
		StoreKitManager.purchaseFailed -= InAppPurchaseError;
		StoreKitManager.purchaseCancelled -= InAppPurchaseCancelled;
		
		gkEtceteraBinding.showAlertWithTitleMessageAndButton ("Purchase Error", a_rError, "OK");
		
		gkEtceteraBinding.hideActivityView();
		
		gkTime.Pause("RemoveAds", false);
		
		ms_bInRemoveAdsPurchasing = false;
	}
	
	public static void  InAppPurchaseCancelled(string a_rError) {
		StoreKitManager.productListReceived -= RemoveAdsReceived;
		StoreKitManager.productListRequestFailed -= InAppPurchaseError;
		
		StoreKitManager.purchaseSuccessful -= RemoveAdsPurchased;
		StoreKitManager.purchaseFailed -= InAppPurchaseError;
		StoreKitManager.purchaseCancelled -= InAppPurchaseCancelled;
		
		gkEtceteraBinding.hideActivityView();
		
		gkTime.Pause("RemoveAds", false);
		
		ms_bInRemoveAdsPurchasing = false;
	}
	
	/// <summary>
	/// Persists the flag and destroys both banners directly through the bindings; ForceRemoveAds
	/// also reaches here without any purchase.
	/// </summary>
	private static void ExecuteRemoveAds() {
		gkAdRemoveAdsPlugin.adsRemoved	= true;
		gkPlayerPrefs.SetInt("AreAdsRemoved",1);
		
		gkAdMobBinding.destroyBanner();
		gkAdIAdBinding.destroyAdBanner();
	
		ms_bInRemoveAdsPurchasing = false;
	}
}
