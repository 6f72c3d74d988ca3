// Stand-in for GameCenter's leaderboard time scopes (the GameCenter iOS plugin).
public enum GameCenterLeaderboardTimeScope
{
	Today,
	Week,
	AllTime
}
