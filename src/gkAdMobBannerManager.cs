/*
 * Singleton that places an AdMob banner through gkAdMobBinding, first initialising the SDK with
 * the publisher id for the current platform. Static properties forward to the instance. A
 * creation-request flag survives BannerActive being switched off, and a created flag lets
 * orientation or scale changes rebuild the banner. Placement is computed per platform, orientation
 * and device size, and the banner is then rotated to match.
 */
using UnityEngine;

[AddComponentMenu("GK/Ad/gkAdMobBannerManager")]
public class gkAdMobBannerManager : MonoBehaviour {
	public enum EAdBannerOrientationMode {
		LandscapeDown,
		PortraitUp,
	}
	
	public	bool					createBannerOnAwake = true;
	public	string					adMobIOSPublisherId = "YOUR_ADMOB_IOS_PUBLISHER_ID";
	public	string					adMobAndroidPublisherId = "YOUR_ADMOB_ANDROID_PUBLISHER_ID";
	
	public	bool					bannerActive;
	public	EAdBannerOrientationMode	orientationMode;
	public	float					scale = 1;
	
	private	bool					m_bAdBannerCreationIsRequested = false;
	private	bool					m_bAdMobBannerCreated = false;
	
	private static gkAdMobBannerManager ms_oInstance;
	public static bool BannerActive {
		get {
			if ( ms_oInstance != null) {
				return ms_oInstance.bannerActive;
			}
			else {
				return false;
			}
		}
		set {
			if (ms_oInstance != null && value != ms_oInstance.bannerActive) {
				ms_oInstance.bannerActive = value;
				if (value) {
					ms_oInstance.ReactivateAdBanner();
				}
				else {
					ms_oInstance.DeactivateAdBanner();
				}
			}
		}
	}
	
	public static EAdBannerOrientationMode OrientationMode {
		get {
			if (ms_oInstance != null) {
				return ms_oInstance.orientationMode;
			}
			else {
				return EAdBannerOrientationMode.LandscapeDown;
			}
		}
		set {
			if (ms_oInstance != null && value != ms_oInstance.orientationMode) {
				ms_oInstance.orientationMode = value;
				ms_oInstance.UpdateAdBanner();
			}
		}
	}
	
	public static float Scale {
		get {
			if (ms_oInstance != null) {
				return ms_oInstance.scale;
			}
			else {
				return 1.0f;
			}
		}
		set {
			if (ms_oInstance != null && value != ms_oInstance.scale) {
				ms_oInstance.scale = value;
				ms_oInstance.UpdateAdBanner();
			}
		}
	}
	
	void Awake() {
		if (ms_oInstance == null) {
			ms_oInstance = this;
		}
		else {
			Debug.LogWarning("" + typeof(gkAdMobBannerManager) + " is a singleton class.\n" +	"You can't instantiate it more than once.");
			Destroy(gameObject);
			// Returning here keeps a duplicate from initialising the SDK or creating a second
			// banner.
			return;
		}
		
		// Other platforms, such as the editor, get no init call.
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			gkAdMobBinding.init( adMobIOSPublisherId );
		}
		else if ( Application.platform == RuntimePlatform.Android ) {
			gkAdMobBinding.init( adMobAndroidPublisherId );
		}
		
		if (createBannerOnAwake) {
			m_bAdBannerCreationIsRequested = true;
			if (bannerActive) {
				CreateAdBanner();
			}
		}
	}
	
	public static void CreateAdBanner() {
		if (ms_oInstance != null) {
			ms_oInstance._CreateAdBanner();
		}
	}
	
	void _CreateAdBanner() {
		if(gkAdRemoveAdsPlugin.adsRemoved) {
			return;
		}
		
		
		m_bAdBannerCreationIsRequested = true;
		if (bannerActive) {
			CreateAdMobBanner();
		}
	}
	
	void UpdateAdBanner() {
		// Only a banner that was built is rebuilt; on iOS the created flag is then passed to the
		// binding as its update-only argument.
		if (m_bAdMobBannerCreated) {
			_CreateAdBanner();
		}
	}
	
	public static void DestroyAdBanner() {
		if (ms_oInstance != null) {
			ms_oInstance._DestroyAdBanner();
		}
	}
	
	void _DestroyAdBanner() {
		// Clearing the request means a later BannerActive = true will not recreate the banner,
		// unlike DeactivateAdBanner, which keeps the request.
		m_bAdBannerCreationIsRequested = false;
		DestroyAdMobBanner();
	}
	
	void DestroyAdMobBanner() {
		gkAdMobBinding.destroyBanner();
		m_bAdMobBannerCreated = false;
	}
	
	void CreateAdMobBanner() {
		switch (orientationMode) {
		case EAdBannerOrientationMode.LandscapeDown:{
				if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
					if(iPhoneSettings.generation == iPhoneGeneration.iPad1Gen || iPhoneSettings.generation == iPhoneGeneration.iPad2Gen) {
						gkAdMobBinding.createBanner(gkAdMobBinding.EBannerType.iPad_728x90, 512 - scale*534/2, 768 - 66, scale, m_bAdMobBannerCreated);
					}
					else {
						// x centres the scaled 320-wide banner in 480 units, so at scale 1 it is
						// 240 - 160 = 80, and y puts the banner's 50-unit height at the bottom of
						// 320.
						gkAdMobBinding.createBanner(gkAdMobBinding.EBannerType.iPhone_320x50, 480/2 - scale*320/2, 320-50, scale, m_bAdMobBannerCreated);
					}
				}
				else if ( Application.platform == RuntimePlatform.Android ) {
					// Android ignores scale and centres the banner using screen density; e.g. a
					// 1280-wide screen at density 2 gives 640 - 320 = 320 for the phone banner,
					// with y at 0.
					float screenDensity = AdMobAndroid.getScreenDensity();
					if(IsTablet()) {
						gkAdMobBinding.createBanner(gkAdMobBinding.EBannerType.tablet300x250, Screen.width/2 - 150*screenDensity, 0 );
					} else {
						gkAdMobBinding.createBanner(gkAdMobBinding.EBannerType.phone320x50, Screen.width/2 - 160*screenDensity, 0); 
					}
				}
				gkAdMobBinding.rotateToOrientation( DeviceOrientation.LandscapeLeft );
			}
			break;
		case EAdBannerOrientationMode.PortraitUp:{
				if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
					if(iPhoneSettings.generation == iPhoneGeneration.iPad1Gen || iPhoneSettings.generation == iPhoneGeneration.iPad2Gen) {
						gkAdMobBinding.createBanner(gkAdMobBinding.EBannerType.iPad_728x90, 384 - scale*728/2, 0, scale, m_bAdMobBannerCreated);
					}
					else {
						// Portrait puts the banner at y 0, centred in a width of 320 on iPhone.
						gkAdMobBinding.createBanner(gkAdMobBinding.EBannerType.iPhone_320x50, 320/2 - scale*320/2, 0, scale, m_bAdMobBannerCreated);
					}
				}
				else if ( Application.platform == RuntimePlatform.Android ) {
					float screenDensity = AdMobAndroid.getScreenDensity();
					if(IsTablet()) {
						gkAdMobBinding.createBanner(gkAdMobBinding.EBannerType.tablet300x250, Screen.width/2 - 150*screenDensity, 0);
					} else {
						gkAdMobBinding.createBanner(gkAdMobBinding.EBannerType.phone320x50, Screen.width/2 - 160*screenDensity, 0);
					}
				}
				gkAdMobBinding.rotateToOrientation( DeviceOrientation.Portrait );
			}
			break;
		}
		
		// Set after the first build, so later calls pass true as the update-only argument on iOS.
		m_bAdMobBannerCreated = true;
	}
	
	void DeactivateAdBanner() {
		DestroyAdMobBanner();
	}
	
	void ReactivateAdBanner() {
		if (m_bAdBannerCreationIsRequested) {
			_CreateAdBanner();
		}
	}
	
	bool IsTablet()
	{
		// A screen side of 1000 pixels or more counts as a tablet, so 1024x600 is a tablet and
		// 800x480 is not.
		if(Screen.width >= 1000 || Screen.height >= 1000) {
			return true;
		}
		return false;
	}
}
