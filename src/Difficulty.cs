/// <summary>
/// Game difficulty levels; when Free is selected, the zombie spawner spawns nothing.
/// </summary>
public enum Difficulty
{
    Easy,
    Medium,
    Hard,
    Free
}
