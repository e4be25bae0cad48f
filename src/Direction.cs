/// <summary>
/// Main direction of a swipe.
/// </summary>
public enum Direction
{
    None,
    Left,
    Right,
    Up,
    Down
}
