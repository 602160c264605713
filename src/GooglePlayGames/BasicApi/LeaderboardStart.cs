/*
 * Where a leaderboard listing begins: at the top scores or centred on the player.
 */
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart
	{
		TopScores = 1,
		PlayerCentered = 2,
	}
}
