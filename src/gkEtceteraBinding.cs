/*
 * Sends the alert to the iPhone or the Android plugin by platform, and shows or hides the activity
 * view only on the iPhone. Elsewhere the calls do nothing.
 */
using UnityEngine;

// The device's alert and, on the iPhone, its activity view.
public class gkEtceteraBinding {
	public static void showAlertWithTitleMessageAndButton( string title, string message, string button ) {
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			EtceteraBinding.showAlertWithTitleMessageAndButton( title, message, button );
		}
		else if ( Application.platform == RuntimePlatform.Android ) {
			// Android takes the same title, message and button text.
			EtceteraAndroid.showAlert( title, message, button );
		}
	}
	
	public static void showActivityView() {
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			EtceteraBinding.showActivityView();
		}
	}
	
	public static void hideActivityView() {
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			EtceteraBinding.hideActivityView();
		}
	}
}
