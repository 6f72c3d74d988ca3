/*
 * Singleton component that drives a banner through gkAdIAdBinding, with static properties that
 * forward to the one instance and do nothing when none exists. One flag records a creation
 * request, which survives BannerActive being switched off, so switching it back on recreates the
 * banner. A second flag records that the banner was built, which lets orientation or scale changes
 * rebuild it. Creation is skipped on Android and once ads are removed.
 */
using UnityEngine;

[AddComponentMenu("GK/Ad/gkAdIAdBannerManager")]
public class gkAdIAdBannerManager : MonoBehaviour {
	public enum EAdBannerOrientationMode {
		LandscapeDown,
		PortraitUp,
	}
	
	public	bool					createBannerOnAwake = true;
	public	bool					fireHideShowEvents;
	public	bool					bannerActive;
	public	EAdBannerOrientationMode	orientationMode;
	public	float					scale = 1;
	
	private	bool					m_bAdBannerCreationIsRequested = false;
	private	bool					m_bIAdBannerCreated = false;
	
	private static gkAdIAdBannerManager ms_oInstance;
	public static bool BannerActive {
		get {
			if (ms_oInstance != null) {
				return ms_oInstance.bannerActive;
			}
			else {
				return false;
			}
		}
		set {
			// Only a real change acts: true recreates the banner if creation was requested, and
			// false removes it from view but keeps the request.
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
			Debug.LogWarning("" + typeof(gkAdIAdBannerManager) + " is a singleton class.\n" +	"You can't instantiate it more than once.");
			Destroy(gameObject);
		}
		
		// The request is recorded even when the banner starts inactive, so a later BannerActive =
		// true builds it.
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
		if(Application.platform == RuntimePlatform.Android) {
			return;
		}
		
		if(gkAdRemoveAdsPlugin.adsRemoved) {
			return;
		}
		
		m_bAdBannerCreationIsRequested = true;
		if (bannerActive) {
			CreateIAdBanner();
		}
	}
	
	/// <summary>
	/// Rebuilds with the new orientation or scale only if a banner was built before; an inactive
	/// banner stays down because _CreateAdBanner checks bannerActive.
	/// </summary>
	void UpdateAdBanner() {
		if (m_bIAdBannerCreated) {
			_CreateAdBanner();
		}
	}
	
	public static void DestroyAdBanner() {
		if (ms_oInstance != null) {
			ms_oInstance._DestroyAdBanner();
		}
	}
	
	void _DestroyAdBanner() {
		m_bAdBannerCreationIsRequested = false;
		DestroyIAdBanner();
	}
	
	void DestroyIAdBanner() {
		gkAdIAdBinding.destroyAdBanner();
		m_bIAdBannerCreated = false;
	}
	
	void CreateIAdBanner() {
		// LandscapeDown passes true to the binding, while PortraitUp passes false and then rotates
		// the banner to portrait.
		switch (orientationMode) {
		case EAdBannerOrientationMode.LandscapeDown:
			gkAdIAdBinding.createAdBanner(true);
			break;
		case EAdBannerOrientationMode.PortraitUp:
			gkAdIAdBinding.createAdBanner(false);
			gkAdIAdBinding.rotateToOrientation(DeviceOrientation.Portrait);
			break;
		}
		
		m_bIAdBannerCreated = true;
	}
	
	void DeactivateAdBanner() {
		gkAdIAdBinding.destroyAdBanner();
	}
	
	void ReactivateAdBanner() {
		if (m_bAdBannerCreationIsRequested) {
			_CreateAdBanner();
		}
	}
}
