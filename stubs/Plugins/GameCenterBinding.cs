// Stand-in for GameCenter (the GameCenter iOS plugin): score reports and the leaderboards, as printed lines.
using System.Globalization;
using UnityEngine;

public static class GameCenterBinding
{
	public static void reportScore(long a_lScore, string a_sLeaderboardId)
	{
		Debug.Log("[gamecenter] score " + a_lScore.ToString(CultureInfo.InvariantCulture) + " -> " + a_sLeaderboardId);
	}

	public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope a_eTimeScope)
	{
		Debug.Log("[gamecenter] leaderboards (" + a_eTimeScope + ")");
	}

	public static void showLeaderboardWithTimeScopeAndCategory(GameCenterLeaderboardTimeScope a_eTimeScope, string a_sLeaderboardId)
	{
		Debug.Log("[gamecenter] leaderboard " + a_sLeaderboardId + " (" + a_eTimeScope + ")");
	}
}
