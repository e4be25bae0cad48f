/// <summary>
/// Audio sources a clip can play on.
/// </summary>
public enum AudioLayer
{
    UI,
    Gameplay
}
