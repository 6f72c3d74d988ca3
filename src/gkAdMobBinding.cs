/*
 * Switches between the iOS and Android AdMob plugins, sending each call to AdMobBinding on iPhone
 * or AdMobAndroid on Android. Most calls do nothing elsewhere, but destroyBanner takes the Android
 * path on any non-iPhone platform. A shared EBannerType enum names banner sizes for both platforms
 * and is converted to each plugin's own type before use.
 */
using UnityEngine;

public class gkAdMobBinding {
	public enum EBannerType {
		/// <summary>
		/// Count_BannerType_IOS closes the iOS range at 4, so the Android values start one past it
		/// at 5.
		/// </summary>
		iPhone_320x50,	// iPhone Only
		iPad_728x90,	// iPad Only - Banner
		iPad_468x60,	// iPad Only - FullBanner
		iPad_320x250,	// iPad Only - MrecAd
		Count_BannerType_IOS,
		
		phone320x50 = Count_BannerType_IOS + 1,
		tablet300x250,
		tablet468x60,
		tablet728x90,
		
		Count_BannerType_Android,
	}
	
	private static AdMobBannerType ConvertGenericBannerTypeToIOSBannerType (EBannerType a_eBannerType) {
		// ideally these would be the same, but there is some search funny business on this in the middle
		switch(a_eBannerType) {
		// Any type not listed here, the Android ones included, falls back to SmartBanner.
		case EBannerType.iPhone_320x50: return AdMobBannerType.SmartBanner;
		case EBannerType.iPad_728x90:	return AdMobBannerType.Banner;
		case EBannerType.iPad_468x60:	return AdMobBannerType.FullBanner;
		case EBannerType.iPad_320x250:	return AdMobBannerType.MrecAd;
		}
		return AdMobBannerType.SmartBanner;
	}
	
	private static AdMobAndroidAd ConvertGenericBannerTypeToAndroidBannerType(EBannerType a_eBannerType) {
		// Converts by offset from phone320x50, so phone320x50 becomes 0, tablet300x250 1,
		// tablet468x60 2 and tablet728x90 3.
		return (AdMobAndroidAd)(a_eBannerType - EBannerType.phone320x50);
	}
	
	public static void init( string publisherId ) {
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			AdMobBinding.init( publisherId );
		}
		else if ( Application.platform == RuntimePlatform.Android ) {
			AdMobAndroid.init( publisherId );
		}
	}
	
	
	public static void	createBanner( EBannerType bannerType, float xPos, float yPos )
	{
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			AdMobBinding.createBanner( ConvertGenericBannerTypeToIOSBannerType( bannerType ), xPos, yPos );
		}
		else if ( Application.platform == RuntimePlatform.Android ) {
			AdMobAndroid.createBanner( ConvertGenericBannerTypeToAndroidBannerType( bannerType ), xPos, yPos );
		}
	}
	
	/// <summary>
	/// On Android the scale is dropped, and only the type and position reach the plugin.
	/// </summary>
	public static void	createBanner( EBannerType bannerType, float xPos, float yPos, float scale )
	{
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			AdMobBinding.createBanner( ConvertGenericBannerTypeToIOSBannerType( bannerType ), xPos, yPos, scale );
		}
		else if ( Application.platform == RuntimePlatform.Android ) {
			AdMobAndroid.createBanner( ConvertGenericBannerTypeToAndroidBannerType( bannerType ), xPos, yPos );
		}
	}
	
	/// <summary>
	/// a_bOnlyUpdate reaches only the iOS plugin; Android gets a plain create with both scale and
	/// the flag dropped.
	/// </summary>
	public static void	createBanner( EBannerType bannerType, float xPos, float yPos, float scale, bool a_bOnlyUpdate )
	{
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			AdMobBinding.createBanner( ConvertGenericBannerTypeToIOSBannerType( bannerType ), xPos, yPos, scale, a_bOnlyUpdate );
		}
		else if ( Application.platform == RuntimePlatform.Android ) {
			AdMobAndroid.createBanner( ConvertGenericBannerTypeToAndroidBannerType( bannerType ), xPos, yPos );
		}
	}
	
		
	public static void	destroyBanner()
	{
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			AdMobBinding.destroyBanner();
		}
		else {
			// Any platform that is not iPhone, the editor included, takes the Android path here.
			AdMobAndroid.destroyBanner();
		}
	}
	
	public static void rotateToOrientation( DeviceOrientation orientation )
	{
		// Orientation is applied only on iOS, and the call has no effect elsewhere.
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			AdMobBinding.rotateToOrientation( orientation );
		}
	}
	
	public static void	requestInterstitalAd( string interstitialUnitId )
	{
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			AdMobBinding.requestInterstitalAd( interstitialUnitId );
		}
		else if ( Application.platform == RuntimePlatform.Android ) {
			AdMobAndroid.requestInterstital( interstitialUnitId );
		}
	}
	
	public static bool	isInterstitialAdReady()
	{
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			return AdMobBinding.isInterstitialAdReady();
		}
		else if ( Application.platform == RuntimePlatform.Android ) {
			return AdMobAndroid.isInterstitalReady();
		}
		
		// Reports not ready on any platform other than iPhone and Android.
		return false;
	}
	
	public static void	showInterstitialAd()
	{
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			AdMobBinding.showInterstitialAd();
		}
		else if ( Application.platform == RuntimePlatform.Android ) {
			AdMobAndroid.displayInterstital();
		}
	}
	
	
	public static void registerAppDownloadWithiTunesAppId( string iTunesAppId )
	{
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			AdMobBinding.registerAppDownloadWithiTunesAppId( iTunesAppId );
		}
	}
}
