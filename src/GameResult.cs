/// <summary>
/// The zombies defeated in the current game.
/// </summary>
public static class GameResult
{
    public static int score;
}
