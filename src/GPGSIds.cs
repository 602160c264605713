/// <summary>
/// Keeps the achievement and leaderboard identifier strings in one static class, so callers use
/// constants instead of repeating literals. There is one leaderboard each for the Easy, Medium and
/// Hard difficulties and none for Free. Achievements cover unlocking the Egypt, Moon, Volcano,
/// Mountain and Sunset maps and the Rocket, Castle, Gingerbread and Tiki houses.
/// </summary>
public static class GPGSIds
{
	public const string achievement_unlock_egypt_map = "ACHIEVEMENT_ID_UNLOCK_EGYPT_MAP";
	public const string achievement_unlock_moon_map = "ACHIEVEMENT_ID_UNLOCK_MOON_MAP";
	public const string leaderboard_medium = "LEADERBOARD_ID_MEDIUM";
	public const string achievement_unlock_rocket_house = "ACHIEVEMENT_ID_UNLOCK_ROCKET_HOUSE";
	public const string achievement_unlock_castle_house = "ACHIEVEMENT_ID_UNLOCK_CASTLE_HOUSE";
	public const string achievement_unlock_volcano_map = "ACHIEVEMENT_ID_UNLOCK_VOLCANO_MAP";
	public const string achievement_unlock_mountain_map = "ACHIEVEMENT_ID_UNLOCK_MOUNTAIN_MAP";
	public const string achievement_unlock_gingerbread_house = "ACHIEVEMENT_ID_UNLOCK_GINGERBREAD_HOUSE";
	public const string achievement_unlock_tiki_house = "ACHIEVEMENT_ID_UNLOCK_TIKI_HOUSE";
	public const string achievement_unlock_sunset_map = "ACHIEVEMENT_ID_UNLOCK_SUNSET_MAP";
	public const string leaderboard_easy = "LEADERBOARD_ID_EASY";
	public const string leaderboard_hard = "LEADERBOARD_ID_HARD";
}
