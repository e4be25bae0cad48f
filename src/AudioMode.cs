/// <summary>
/// Music and effects setting, in the order of the settings toggles.
/// </summary>
public enum AudioMode
{
    On,
    Off
}
