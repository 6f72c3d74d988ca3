/*
 * Turns the manager's static purchase and product-list events into one callback per request. Each
 * request stores its callback in a static field and subscribes its handlers. The ending event
 * unsubscribes them, clears the field and calls the callback. Each kind holds one pending request,
 * and a new request replaces the stored callback.
 */
using UnityEngine;
using System.Collections.Generic;

// A purchase or a product request, answered once through its callback (built on gkInAppPurchaseManager's events).
public class gkInAppPurchase {
	public delegate void PurchaseCallback( bool a_bSuccess, string a_rProductIdentifier );
	public delegate void ProductDataCallback( bool a_bSuccess, List<gkInAppPurchaseProduct> a_rProducts );
	
	private static string ms_rProductInPurchase;
	private static PurchaseCallback ms_rPurchaseCallback;
	private static ProductDataCallback ms_rProductDataCallback;
	
	/// <summary>
	/// True from RequestProductData until its answer clears the callback.
	/// </summary>
	public static bool isRequestingProductData {
		get {
			return ms_rProductDataCallback != null;
		}
	}
	
	public static void Purchase( string a_rProductName, PurchaseCallback a_rCallback ) {
		ms_rProductInPurchase = a_rProductName;
		ms_rPurchaseCallback = a_rCallback;
		
		gkInAppPurchaseManager.inAppPurchaseSuccessful += OnPurchaseSuccessful;
		gkInAppPurchaseManager.inAppPurchaseFailed += OnPurchaseFailed;
		gkInAppPurchaseManager.inAppPurchaseCancelled += OnPurchaseCancelled;
		gkInAppPurchaseBinding.purchaseProduct( a_rProductName );
	}
	
	public static void RequestProductData( List<string> a_rProductNames, ProductDataCallback a_rCallback ) {
		ms_rProductDataCallback = a_rCallback;
		
		gkInAppPurchaseManager.inAppProductListReceived += OnProductListReceived;
		gkInAppPurchaseManager.inAppProductListRequestFailed += OnProductListRequestFailed;
		// An empty list goes to the manager's NotifyOfProductListingImpossibility instead of the
		// store.
		if ( a_rProductNames.Count == 0 ) {
			gkInAppPurchaseManager.NotifyOfProductListingImpossibility();
		}
		else {
			gkInAppPurchaseBinding.requestProductData( a_rProductNames.ToArray() );
		}
	}
	
	static void OnPurchaseSuccessful( string a_rProductIdentifier ) {
		// A success for another product is ignored and leaves the purchase pending.
		if ( a_rProductIdentifier == ms_rProductInPurchase ) {
			PurchaseEnd( true );
		}
	}
	
	/// <summary>
	/// Any failure ends the pending purchase, whatever it concerns, after an alert showing the
	/// error.
	/// </summary>
	static void OnPurchaseFailed( string a_rError ) {
		gkEtceteraBinding.showAlertWithTitleMessageAndButton( "Purchase Error", a_rError, "OK" );
		PurchaseEnd( false );
	}
	
	static void OnPurchaseCancelled( string a_rError ) {
		PurchaseEnd( false );
	}
	
	static void PurchaseEnd( bool a_bSuccess ) {
		gkInAppPurchaseManager.inAppPurchaseSuccessful -= OnPurchaseSuccessful;
		gkInAppPurchaseManager.inAppPurchaseFailed -= OnPurchaseFailed;
		gkInAppPurchaseManager.inAppPurchaseCancelled -= OnPurchaseCancelled;
		
		// The state is copied and cleared before the callback runs, so a callback that starts a
		// new purchase keeps its new state.
		PurchaseCallback l_rCallback = ms_rPurchaseCallback;
		string l_rProductIdentifier = ms_rProductInPurchase;
		ms_rPurchaseCallback = null;
		ms_rProductInPurchase = null;
		if ( l_rCallback != null ) {
			l_rCallback( a_bSuccess, l_rProductIdentifier );
		}
	}
	
	static void OnProductListReceived( List<gkInAppPurchaseProduct> a_rProducts ) {
		ProductDataEnd( true, a_rProducts );
	}
	
	static void OnProductListRequestFailed( string a_rError ) {
		// A failure still passes an empty list, not null.
		ProductDataEnd( false, new List<gkInAppPurchaseProduct>() );
	}
	
	static void ProductDataEnd( bool a_bSuccess, List<gkInAppPurchaseProduct> a_rProducts ) {
		gkInAppPurchaseManager.inAppProductListReceived -= OnProductListReceived;
		gkInAppPurchaseManager.inAppProductListRequestFailed -= OnProductListRequestFailed;
		
		ProductDataCallback l_rCallback = ms_rProductDataCallback;
		ms_rProductDataCallback = null;
		l_rCallback( a_bSuccess, a_rProducts );
	}
}
