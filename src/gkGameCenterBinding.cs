/*
 * Sends scores and opens leaderboards through GameCenter on the iPhone player and the OpenFeint
 * facade on Android, doing nothing elsewhere. Methods take both the GameCenter category and the
 * OpenFeint leaderboard id, and each platform uses only its own.
 */
using UnityEngine;

// The leaderboards: GameCenter on the iPhone, OpenFeint (through gkOpenFeintManager) on Android.
public class gkGameCenterBinding {
	/// <summary>
	/// These are cast straight to GameCenterLeaderboardTimeScope, so their order must match that
	/// enum's values.
	/// </summary>
	public enum ELeaderboardTimeScope {
		Today,
		Week,
		AllTime,
	}
	
	public static void reportScore( int score, string category, string openFeintLeaderboardId ) {
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			GameCenterBinding.reportScore( score, category );
		}
		else if ( Application.platform == RuntimePlatform.Android ) {
			gkOpenFeintManager.facade.SubmitScore( openFeintLeaderboardId, score );
		}
	}
	
	public static void showLeaderboardWithTimeScope( ELeaderboardTimeScope scope ) {
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			GameCenterBinding.showLeaderboardWithTimeScope( (GameCenterLeaderboardTimeScope)scope );
		}
		else if ( Application.platform == RuntimePlatform.Android ) {
			// Android ignores the time scope and asks to log in before showing all leaderboards.
			gkOpenFeintManager.AskToLogin();
			gkOpenFeintManager.facade.ShowLeaderboards();
		}
	}
	
	public static void showLeaderboardWithTimeScopeAndCategory( ELeaderboardTimeScope scope, string category, string openFeintLeaderboardId ) {
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
			GameCenterBinding.showLeaderboardWithTimeScopeAndCategory( (GameCenterLeaderboardTimeScope)scope, category );
		}
		else if ( Application.platform == RuntimePlatform.Android ) {
			// Android ignores the scope and category and asks to log in before showing the one
			// leaderboard.
			gkOpenFeintManager.AskToLogin();
			gkOpenFeintManager.facade.ShowLeaderboard( openFeintLeaderboardId );
		}
	}
}
