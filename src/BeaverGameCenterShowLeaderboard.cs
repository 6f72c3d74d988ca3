/*
 * Action that opens the all-time leaderboard for the current start level, or the general all-time
 * leaderboard when none is set, then ends at once.
 */
using UnityEngine;

[AddComponentMenu("Beaver/BeaverGameCenterShowLeaderboard")]
public class BeaverGameCenterShowLeaderboard : gkActionBase {
	protected override void ActionBegin()
	{
		int iLevel = LevelManagerScript.CurrentStartLevel;
		// Any other value indexes the shared five-entry id table, so it must lie in 0 to 4.
		if(iLevel != -1)
		{
            string sLevel = "Beaver_HighScores_Level" + (iLevel + 1);
            gkGameCenterBinding.showLeaderboardWithTimeScopeAndCategory(gkGameCenterBinding.ELeaderboardTimeScope.AllTime, sLevel, BeaverGameCenter.ms_oOpenFeintLeaderBoardIdByLevel[iLevel]);
		}
		else
		{
            gkGameCenterBinding.showLeaderboardWithTimeScope(gkGameCenterBinding.ELeaderboardTimeScope.AllTime);
        }
        
		TerminateAction();
	}
}
