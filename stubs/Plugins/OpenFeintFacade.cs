// Stand-in for OpenFeint's facade (the OpenFeint Android plugin): login, score submission and the leaderboards, as printed lines.
// The player asked to log in does.
using System.Globalization;
using UnityEngine;

public class OpenFeintFacade
{
	private bool m_bLoggedIn;

	public void Init(string a_sApplicationName, string a_sProductKey, string a_sProductSecret, string a_sClientApplicationId, int a_iOrientation)
	{
	}

	public bool isUserLoggedIn()
	{
		return m_bLoggedIn;
	}

	public void Login()
	{
		Debug.Log("[openfeint] player logged in");
		m_bLoggedIn = true;
	}

	public void SubmitScore(string a_sLeaderboardId, long a_lScore)
	{
		Debug.Log("[openfeint] score " + a_lScore.ToString(CultureInfo.InvariantCulture) + " -> " + a_sLeaderboardId);
	}

	public void ShowLeaderboard(string a_sLeaderboardId)
	{
		Debug.Log("[openfeint] leaderboard " + a_sLeaderboardId);
	}

	public void ShowLeaderboards()
	{
		Debug.Log("[openfeint] leaderboards");
	}
}
