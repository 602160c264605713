/// <summary>
/// The three clef settings a player can choose: Treble, Bass or Full.
/// </summary>
public enum Clef
{
    Treble,
    Bass,
    Full
}
