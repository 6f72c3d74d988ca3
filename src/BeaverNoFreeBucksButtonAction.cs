/*
 * Button action that hides the interstitial ad and then ends itself immediately.
 */
using UnityEngine;

[AddComponentMenu("Beaver/BeaverNoFreeBucksButtonAction")]
public class BeaverNoFreeBucksButtonAction : gkActionBase {
	protected override void ActionBegin()
	{
		gkAdInterstitialManager.HideInterstitialAd();
		TerminateAction();
	}
}
