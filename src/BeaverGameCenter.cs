/*
 * Static helpers that submit scores through gkGameCenterBinding, each passing a category name
 * together with a numeric id.
 */
using UnityEngine;

[AddComponentMenu("Beaver/BeaverGameCenter")]
public class BeaverGameCenter : MonoBehaviour {

    /// <summary>
    /// Indexed by zero-based level and holds five entries, so a_iLevel must be 0 to 4 or the lookup
    /// throws.
    /// </summary>
    public static string[] ms_oOpenFeintLeaderBoardIdByLevel = { 	"1027127", 
																	"1027137", 
																	"1027147", 
																	"1027157",
																	"1027167"};

    public static void		ReportDistance(int a_iScore, int a_iLevel)
    {
        // Category names are one-based, so level 0 reports to Beaver_HighScores_Level1.
        gkGameCenterBinding.reportScore( a_iScore, "Beaver_HighScores_Level"+ (a_iLevel+1) , ms_oOpenFeintLeaderBoardIdByLevel[a_iLevel] );
	}

	public static void		ReportBucks(int a_iScore)
	{
        gkGameCenterBinding.reportScore( a_iScore, "MaxBeaverBucks", "1027017" );
	}
}
