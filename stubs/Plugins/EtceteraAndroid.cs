// Stand-in for the Android alert (the Etcetera Android plugin): it shows as a printed line.
using System.Text.RegularExpressions;
using UnityEngine;

public static class EtceteraAndroid
{
	public static void showAlert(string a_sTitle, string a_sMessage, string a_sPositiveButton)
	{
		Debug.Log("[alert] " + a_sTitle + " | " + Regex.Replace(a_sMessage, @"\s*\n\s*", " ") + " | " + a_sPositiveButton);
	}
}
