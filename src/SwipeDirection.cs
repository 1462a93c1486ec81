/// <summary>
/// Four named directions, in the order up, down, left, right, numbered 0 to 3.
/// </summary>
public enum SwipeDirection {
	Up,
	Down,
	Left,
	Right
}
