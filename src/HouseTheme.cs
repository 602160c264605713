/// <summary>
/// House appearance themes; each one except Standard has an unlock achievement id.
/// </summary>
public enum HouseTheme
{
    Standard,
    Gingerbread,
    Tiki,
    Castle,
    Rocket
}
