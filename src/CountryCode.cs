/// <summary>
/// Country codes the game checks.
/// </summary>
public enum CountryCode
{
    IN
}
