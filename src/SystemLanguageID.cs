/// <summary>
/// Device language names the game checks.
/// </summary>
public enum SystemLanguageID
{
    Hindi,
    Unknown
}
