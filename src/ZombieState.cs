/// <summary>
/// Zombie behaviour states; their integer values also drive the animator's state parameter.
/// </summary>
public enum ZombieState
{
    Walking,
    Punching,
    Dead
}
