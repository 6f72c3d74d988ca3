using UnityEngine;

// The store's product requests and purchases: StoreKit on the iPhone, Android billing on Android.
public class gkInAppPurchaseBinding {
	public static void requestProductData( string productIdentifier ) {
		requestProductData( new string[] { productIdentifier } );
	}
	
	public static void requestProductData( string[] productIdentifiers ) {
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			StoreKitBinding.requestProductData( productIdentifiers );
		}
		else if ( Application.platform == RuntimePlatform.Android ) {
			// Android billing lists no products
			gkInAppPurchaseManager.NotifyOfProductListingImpossibility();
		}
	}
	
	public static void purchaseProduct( string productIdentifier ) {
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			StoreKitBinding.purchaseProduct( productIdentifier, 1 );
		}
		else if ( Application.platform == RuntimePlatform.Android ) {
			IABAndroid.purchaseProduct( productIdentifier );
		}
	}
}
