/// <summary>
/// Stats of a vehicle or of a play.
/// </summary>
public enum StatID
{
    Battery,
    Kit,
    Turbo
}
