/// <summary>
/// Device language names the game checks.
/// </summary>
public enum SystemLanguageID
{
    English,
    Hindi,
    Unknown
}
