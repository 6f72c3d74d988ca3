/*
 * Singleton that shows a full-screen interstitial for a set time while gkTime is paused under the
 * name "Interstitial". Each item is instantiated from either the ad list or the help list, picked
 * round-robin. It is destroyed when its timer runs out or when HideInterstitialAd is called.
 * Conditional requests are counted, so only one in every requestAcceptancePeriod shows an ad and
 * the rest show help.
 */
using UnityEngine;

[AddComponentMenu("GK/Ad/gkAdInterstitialManager")]
public class gkAdInterstitialManager : MonoBehaviour {
	public	GameObject[]		adsToShow;
	public	int					requestAcceptancePeriod = 5;
	public	GameObject[]		helpsToShow;
	public	float				interstitialAdDuration;
	public	float				interstitialHelpDuration;
	
	private static	gkAdInterstitialManager	ms_oInstance;
	private			bool					m_bShowingInterstitialAd;
	private			float					m_fInterstitialAdRemainingTime;
	private			int						m_iNumberOfRequestSinceTheLastAcceptedOne;
	private			GameObject				m_rInterstitialGameObjectToShow;
	private			int						m_iSelectedAdIndex;
	private			int						m_iSelectedHelpIndex;
	private			bool					m_bShowAdNext;
	
	public static float RemainingWaitTime {
		get {
			if (ms_oInstance != null) {
				return ms_oInstance.m_fInterstitialAdRemainingTime;
			}
			else {
				return 0;
			}
		}
	}
	
	void Awake() {
		if (ms_oInstance == null) {
			ms_oInstance = this;
		}
		else {
			Debug.LogWarning("" + typeof(gkAdInterstitialManager) + " is a singleton class.\n" +	"You can't instantiate it more than once.");
			Destroy(gameObject);
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown runs only when time is unpaused or when the current pause is this
		// manager's own, so another pause freezes the remaining time.
		if (gkTime.paused && !gkTime.IsTheCurrentPauseName("Interstitial")) {
			return;
		}
		
		if (m_bShowingInterstitialAd) {
			if(m_fInterstitialAdRemainingTime <= 0) {
				InterstitialAdEnd();
			}
			else {
				m_fInterstitialAdRemainingTime -= gkTime.deltaTime;
			}
		}
	}
	
	public static void RequestInterstitialAdWithCondition() {
		if (ms_oInstance != null) {
			ms_oInstance._RequestInterstitialAdWithCondition();
		}
	}
	
	/// <summary>
	/// Uses the ad-or-help choice left by the last conditional request; before any request, that
	/// choice is help.
	/// </summary>
	public static void ShowInterstitialAd() {
		if (ms_oInstance != null) {
			ms_oInstance.InterstitialAdBegin();
		}
	}
	
	
	
	public static void HideInterstitialAd() {
		if (ms_oInstance != null) {
			ms_oInstance.InterstitialAdEnd();
		}
	}
	
	void InterstitialAdBegin() {
		gkTime.Pause("Interstitial", true);
		
		m_bShowingInterstitialAd = true;
		
		if (m_bShowAdNext) {
			m_fInterstitialAdRemainingTime = interstitialAdDuration;
			m_rInterstitialGameObjectToShow = Instantiate(adsToShow[m_iSelectedAdIndex]) as GameObject;
			
			SelectNextAd();
		} else {
			m_fInterstitialAdRemainingTime = interstitialHelpDuration;
			m_rInterstitialGameObjectToShow = Instantiate(helpsToShow[m_iSelectedHelpIndex]) as GameObject;
			
			SelectNextHelp();
		}
		
	}
	
	void SelectNextAd() {
		// Wraps around, e.g. with three ads index 2 becomes 0.
		m_iSelectedAdIndex = (m_iSelectedAdIndex + 1) % adsToShow.Length;
	}
	
	void SelectNextHelp() {
		m_iSelectedHelpIndex = (m_iSelectedHelpIndex + 1) % helpsToShow.Length;
	}
	
	void InterstitialAdEnd() {
		m_bShowingInterstitialAd = false;
		gkTime.Pause("Interstitial", false);
		
		if(m_rInterstitialGameObjectToShow != null) {
			Destroy(m_rInterstitialGameObjectToShow);
		}
		
	}
	
	void _RequestInterstitialAdWithCondition() {
		// With a period of 5, requests 1 to 4 show help, and the fifth shows an ad and resets the
		// count to 0.
		m_iNumberOfRequestSinceTheLastAcceptedOne++;
		if(m_iNumberOfRequestSinceTheLastAcceptedOne >= requestAcceptancePeriod) {
			m_iNumberOfRequestSinceTheLastAcceptedOne = 0;
			m_bShowAdNext = true;
		}
		else {
			m_bShowAdNext = false;
		}
		
		InterstitialAdBegin();
	}
}
