/// <summary>
/// The current picks: set by SelectionController, read by ZombieSpawner and GameOverController.
/// </summary>
public static class Configuration
{
    public static Difficulty difficulty;
    public static Clef clef;
    public static MapTheme mapTheme;
    public static HouseTheme houseTheme;
}
