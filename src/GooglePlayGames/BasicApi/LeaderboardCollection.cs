namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Leaderboard collections, public or social, with the explicit values 1 and 2.
	/// </summary>
	public enum LeaderboardCollection
	{
		Public = 1,
		Social = 2
	}
}
