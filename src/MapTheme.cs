/// <summary>
/// Map themes; each one except Graveyard has an unlock achievement id.
/// </summary>
public enum MapTheme
{
    Graveyard,
    Mountain,
    Sunset,
    Egypt,
    Volcano,
    Moon
}
