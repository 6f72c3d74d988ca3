/*
 * Starts the remove-ads purchase and ends the action at once, without waiting for the result.
 */
using UnityEngine;


[AddComponentMenu("GK/Ad/gkAdRemoveAds")]
public class gkAdRemoveAds : gkActionBase {
	
	
	protected override void Select() {
		
	}
	
	protected override void ActionBegin() {		
		gkAdRemoveAdsManager.BuyRemoveAds();
		TerminateAction();
	}
}
