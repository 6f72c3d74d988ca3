// Stand-in for the iPhone's alert and activity view (the Etcetera iOS plugin): each shows as a printed line.
using System.Text.RegularExpressions;
using UnityEngine;

public static class EtceteraBinding
{
	public static void showAlertWithTitleMessageAndButton(string a_sTitle, string a_sMessage, string a_sButton)
	{
		Debug.Log("[alert] " + a_sTitle + " | " + Regex.Replace(a_sMessage, @"\s*\n\s*", " ") + " | " + a_sButton);
	}

	public static void showActivityView()
	{
		Debug.Log("[activity] shown");
	}

	public static void hideActivityView()
	{
		Debug.Log("[activity] hidden");
	}
}
