/// <summary>
/// The kind of build the Config asset describes. Nothing in the game branches on it.
/// </summary>
public enum LaunchMode
{
    Release,
    Development
}
