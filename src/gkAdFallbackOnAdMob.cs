/*
 * Shows an AdMob banner as a fallback while the AdManager ad view is hidden. It turns on hide/show
 * events, listens to adViewDidChange, creates the AdMob banner when the view hides and destroys it
 * when the view shows, and removes the banner when disabled.
 */
using UnityEngine;

[AddComponentMenu("GK/Ad/gkAdFallbackOnAdMob")]
public class gkAdFallbackOnAdMob : MonoBehaviour {
	private	bool	m_bFallbackActive;
	
	void Awake() {
		gkAdIAdBinding.fireHideShowEvents(true);
	}
	
	void OnEnable() {
		AdManager.adViewDidChange += OnIAdChange;
		if ( !AdManager.adViewIsShowing ) {
			FallbackBegin(); 
		}
	}
	
	void OnDisable() {
		AdManager.adViewDidChange -= OnIAdChange;
		FallbackEnd();
	}
	
	void OnIAdChange( bool a_bAdDidShow ) {
		if(Application.platform == RuntimePlatform.Android) {
			return;
		}
		
		if(gkAdRemoveAdsPlugin.adsRemoved) {
			return;
		}
		
		if ( a_bAdDidShow ) {
			FallbackEnd(); 
		}
		else {
			FallbackBegin(); 
		}
	}
	
	void FallbackBegin() {
		// The flag stops repeated events from creating or destroying the banner twice.
		if ( !m_bFallbackActive ) {
			m_bFallbackActive = true;
			gkAdMobBannerManager.CreateAdBanner();
		}
	}
	
	void FallbackEnd() {
		if ( m_bFallbackActive ) {
			m_bFallbackActive = false;
			gkAdMobBannerManager.DestroyAdBanner();
		}
	}
}
