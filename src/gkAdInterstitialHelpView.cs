using UnityEngine;

[AddComponentMenu("GK/Ad/gkAdInterstitialHelpView")]
public class gkAdInterstitialHelpView : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {		
		// Any left mouse press dismisses the interstitial, even before its timer runs out.
		if (Input.GetMouseButtonDown(0)) {
			gkAdInterstitialManager.HideInterstitialAd();
		}
	}
}
