using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// gkInAppPurchaseManager
/// 
/// This class manages all In-App Purchase services for iOS and Android.
/// Call methods in this class to make requests to the appropriate store
/// services you've setup in your Google Play or iTunes Connect accounts.
/// 
/// Use the static methods and events to interact with all the services.
/// 
/// This class handles events from:
///     1) Android Billing (Google Play's new In-App Purchase system)
///     2) StoreKit (Apple's In-App Purchase plugin for iOS)
/// 
/// </summary>
[AddComponentMenu("GK/InAppPurchase/gkInAppPurchaseManager")]
public class gkInAppPurchaseManager : MonoBehaviour
{
	/// <summary>
	/// Your public key from Google Play.
	/// You can get this in the Google Play console under
	/// Developer Profile -> Services & APIs
	/// </summary>
	public string publicKeyAndroid = string.Empty;
	
	/// <summary>
	/// The singleton reference
	/// </summary>
	static gkInAppPurchaseManager ms_oInstance;
	
	// Android
	private bool m_bAndroidBillingSupported = false;
	
	#region EVENT HANDLER
	
	// For list of gkInAppPurchaseProducts received event
	// If registered, you'll receive the list gkInAppPurchaseProducts
	// available for purchase.
	// You'll need to define handlers for this event in your calling class.
	public delegate void InAppProductListReceivedEventHandler(List<gkInAppPurchaseProduct> a_rProductList);
	
	/// <summary>
	/// In app product list received event
	/// Defines an event fired when the prodcut list is received
	/// </summary>
	public static event InAppProductListReceivedEventHandler inAppProductListReceived;
	
	// For generic error event
	// If registered, you'll receive this event if a list request fails.
	// You'll need to define handlers for this event in your calling class.
	public delegate void InAppErrorEventHandler( string error );
	
	/// <summary>
	/// In app error event
	/// Defines an event fired when an error occurs while requesting a product list
	/// </summary>
	public static event InAppErrorEventHandler inAppProductListRequestFailed;
	
	// For In-App Purchase success event
	// If registered, you'll receive a productId for a successfully purchased item.
	// You'll need to provide the delivery of the item in your calling class.
	public delegate void InAppProductPurchasedEventHandler( string a_rProductIdentifier );
	
	/// <summary>
	/// In app product purchased event handler
	/// Defines an event fired when an In-App Purchase is successfully completed
	/// </summary>
	public static event InAppProductPurchasedEventHandler inAppPurchaseSuccessful;
	
	/// <summary>
	/// In app purchase failed event
	/// Defines an event fired when an In-App Purchase fails
	/// </summary>
    public static event InAppErrorEventHandler inAppPurchaseFailed;
	
	/// <summary>
	/// In app purchase cancelled event
	/// Defines an event fired when a purchase is cancelled before it's completed
	/// </summary>
    public static event InAppErrorEventHandler inAppPurchaseCancelled;
	
	#endregion
	
	#region PROPERTIES
	
	/// <summary>
	/// Gets a value indicating whether In-App Purchases are supported.
	/// </summary>
	/// <value>
	/// <c>true</c> if is in app purchase supported; otherwise, <c>false</c>.
	/// </value>
	public static bool isInAppPurchaseSupported
	{
		get
		{
	        // Only iPhone and Android can report support; the editor and every other platform fall
	        // through to false.
	        if( Application.platform == RuntimePlatform.IPhonePlayer )
			{
				return StoreKitBinding.canMakePayments();
			}
			else if( Application.platform == RuntimePlatform.Android )
			{
				// On Android this stays false until billingSupportedEvent reports support, and
				// also while no manager instance exists.
				bool a_bBillingSupported = false;
				
				if( ms_oInstance != null )
					a_bBillingSupported = ms_oInstance.m_bAndroidBillingSupported;
				
				return a_bBillingSupported;
			}
			
			return false;
		}
	}
	
	#endregion
	
	/// <summary>
	/// Awake is called when the script instance is being loaded.
	/// </summary>
	void Awake()
	{
		// The first instance becomes the singleton that the static property reads; a second
		// instance logs a warning and has its GameObject destroyed.
		if (ms_oInstance == null)
        ms_oInstance = this;

    else
    {
        Debug.LogWarning(typeof(gkInAppPurchaseManager) + " is a singleton class.\n" +
                         "You can't instantiate it more than once.");
        Destroy(gameObject);
    }
	
		// Add handlers for Android/iOS events
		AddHandlers();
		
		// Initialize
		Initialize();
	}
	
	#region EVENT HANDLERS
	
	/// <summary>
	/// Adds the handlers.
	/// </summary>
	void AddHandlers()
	{	
	    // Product list events are wired only for StoreKit, so on Android inAppProductListReceived
	    // and inAppProductListRequestFailed fire only through NotifyOfProductListingImpossibility.
	    if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			StoreKitManager.productListReceived += productListReceived;
			StoreKitManager.productListRequestFailed += productListRequestFailed;
			StoreKitManager.purchaseSuccessful += purchaseSuccessful;
			StoreKitManager.purchaseFailed += purchaseFailed;
			StoreKitManager.purchaseCancelled += purchaseCancelled;
		}
		else if( Application.platform == RuntimePlatform.Android )
		{
			IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
			IABAndroidManager.purchaseFailedEvent += purchaseFailedEvent;
			IABAndroidManager.purchaseCancelledEvent += purchaseCancelledEvent;
			IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
		}
	}
	
	/// <summary>
	/// Initialize this instance.
	/// </summary>
	void Initialize()
	{
	    // StoreKit needs no setup here; Android billing must be given the public key before it can
	    // report support.
	    if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
		}
		else if( Application.platform == RuntimePlatform.Android )
		{	
			IABAndroid.init(publicKeyAndroid);
		}
	}
	
	/// <summary>
	/// Notifies of product listing impossibility.
	/// It's called when the product list is empty. It fires off an error.
	/// </summary>
	public static void NotifyOfProductListingImpossibility()
	{
		// Each static event is checked for null because raising an event with no subscribers
		// throws a NullReferenceException.
		if( inAppProductListRequestFailed != null )
		{
			inAppProductListRequestFailed("Product listing impossible");
		}
	}
	
	/// <summary>
	/// Products the list received.
	/// </summary>
	/// <param name='a_rProductList'>
	/// returns a products list 
	/// </param>
	void productListReceived( List<StoreKitProduct> a_rProductList )
	{	
		// The StoreKit list is copied only when someone is subscribed, since the copy would
		// otherwise be thrown away.
		if( inAppProductListReceived != null )
		{
			List<gkInAppPurchaseProduct> products = new List<gkInAppPurchaseProduct>();
			gkInAppPurchaseProduct product;
			
			foreach( StoreKitProduct rProduct in a_rProductList )
			{
				product = new gkInAppPurchaseProduct();
				product.currencySymbol = rProduct.currencySymbol;
				product.description = rProduct.description;
				product.price = rProduct.price;
				product.productIdentifier = rProduct.productIdentifier;
				product.title = rProduct.title;
				products.Add(product);
			}
			
			// An empty list never raises inAppProductListReceived. Callers that get no products
			// should call NotifyOfProductListingImpossibility to turn that into an error event.
			if( products.Count > 0 )
				inAppProductListReceived(products);
		}
	}
	
	/// <summary>
	/// Products the list request failed.
	/// </summary>
	/// <param name='error'>
	/// returns an error message if a In-App Purchase product list request fails
	/// </param>
	void productListRequestFailed( string error )
	{
		if( inAppProductListRequestFailed != null )
		{
			inAppProductListRequestFailed(error);
		}
	}
	
	/// <summary>
	/// Purchases the successful.
	/// </summary>
	/// <param name='productIdentifier'>
	/// returns a productId for a product that is successfully purchased
	/// </param>
	void purchaseSuccessful( string productIdentifier, string receipt, int quantity )
	{
		if( inAppPurchaseSuccessful != null )
		{
			inAppPurchaseSuccessful(productIdentifier);
		}
	}
	
	/// <summary>
	/// Purchases the failed.
	/// </summary>
	/// <param name='error'>
	/// returns an error message if a purchase fails
	/// </param>
	void purchaseFailed( string error )
	{
		if( inAppPurchaseFailed != null)
		{
			inAppPurchaseFailed(error);
		}
	}
	
	/// <summary>
	/// Purchases the cancelled.
	/// </summary>
	/// <param name='error'>
	/// returns an error message if a purchase is cancelled
	/// </param>
	void purchaseCancelled( string error )
	{
		if( inAppPurchaseCancelled != null )
		{
			inAppPurchaseCancelled(error);
		}
	}
	
	/// <summary>
	/// Purchases the succeeded.
	/// Android
	/// This event returns a valid productIdentifier for success events.
	/// </summary>
	/// <param name='productId'>
	/// Product identifier
	/// </param>
	void purchaseSucceededEvent( string productId )
	{	
		if( inAppPurchaseSuccessful != null )
		{
			inAppPurchaseSuccessful(productId);
		}
	}
	
	/// <summary>
	/// Purchases the failed.
	/// Android
	/// </summary>
	/// <param name='productId'>
	/// Product identifier
	/// </param>
	void purchaseFailedEvent( string productId)
	{
		// The Android product id is not passed on; subscribers receive the fixed text "Purchase
		// failed" instead of a store message.
		if( inAppPurchaseFailed != null )
		{
			inAppPurchaseFailed("Purchase failed");
		}
	}
	
	/// <summary>
	/// Purchases the cancelled.
	/// Android
	/// </summary>
	/// <param name='productId'>
	/// Product identifier
	/// </param>
	void purchaseCancelledEvent( string productId )
	{
		// As with failures, subscribers get the fixed text "Purchase cancelled" rather than the
		// product id.
		if( inAppPurchaseCancelled != null )
		{
			inAppPurchaseCancelled("Purchase cancelled");
		}
	}
	
	/// <summary>
	/// Billings the supported.
	/// Android
	/// </summary>
	/// <param name='isSupported'>
	/// Is billing supported?
	/// </param>
	void billingSupportedEvent( bool isSupported )
	{
		// This is the only place that sets Android support, which is read by
		// isInAppPurchaseSupported.
		m_bAndroidBillingSupported = isSupported;
	}
	
	#endregion
}

#region INAPPPURCHASE PRODUCT CLASS

/// <summary>
/// gkInAppPurchaseProduct
/// 
/// This class stores In-App Product elements and is used for both mobile platforms.
/// Use this class to get the information of products in your product list.
/// </summary>
public class gkInAppPurchaseProduct
{
	public string productIdentifier;
	public string title;
	public string description;
	/// <summary>
	/// Price is kept as the string StoreKit supplies, not a number, so it should not be parsed for
	/// arithmetic without care.
	/// </summary>
	public string price;
	public string currencySymbol;
}
#endregion
