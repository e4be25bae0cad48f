/// <summary>
/// The kind of build the Config asset describes. It is kept in the asset; nothing in the game
/// branches on it.
/// </summary>
public enum LaunchMode
{
    Release,
    Development
}
