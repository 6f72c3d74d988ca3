/*
 * Forwards each iAd banner call to AdManager only on the iPhone player. On any other platform
 * every call does nothing, so callers need no platform check of their own.
 */
using UnityEngine;

// The iAd banner, on the iPhone only.
public class gkAdIAdBinding {
	public static void fireHideShowEvents( bool a_bFire ) {
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			AdManager.fireHideShowEvents( a_bFire );
		}
	}
	
	public static void createAdBanner( bool a_bBannerOnBottom ) {
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			AdManager.createAdBanner( a_bBannerOnBottom );
		}
	}
	
	public static void destroyAdBanner() {
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			AdManager.destroyAdBanner();
		}
	}
	
	public static void rotateToOrientation( DeviceOrientation orientation ) {
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			AdManager.rotateToOrientation( orientation );
		}
	}
}
