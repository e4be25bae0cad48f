/// <summary>
/// Driving licences, from the first one up; the player's licence follows the XP.
/// </summary>
public enum LicenseID
{
    Rookie,
    Amateur,
    Pro,
    Master
}
