/*
 * Displays the interstitial's remaining time as a whole-second countdown by flooring the time plus
 * one.
 */
using UnityEngine;

[AddComponentMenu("GK/Ad/gkAdInterstitialRemainingWaitTimeView")]
public class gkAdInterstitialRemainingWaitTimeView : MonoBehaviour {
	
	public	gkSelectorTextMesh	remainingWaitTimeTextMesh;
	private	TextMesh		m_rRemainingWaitTimeTextMesh;

	// Use this for initialization
	void Awake () {
		m_rRemainingWaitTimeTextMesh = remainingWaitTimeTextMesh.Select(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		// E.g. 2.3 s shows 3, and 0 s shows 1.
		m_rRemainingWaitTimeTextMesh.text = Mathf.FloorToInt((gkAdInterstitialManager.RemainingWaitTime + 1.0f)).ToString();
	}
}
