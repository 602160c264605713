/// <summary>
/// The four cardinal directions: up, down, left and right.
/// </summary>
public enum Direction
{
	Up,
	Down,
	Left,
	Right
}
