// Stand-in for PlayFab's PlayFab.ClientModels.CountryCode: ISO country codes of a player's location (a few; the stand-in records no location).
namespace PlayFab.ClientModels
{
    /// <summary>ISO country codes of a player's location (a few; the stand-in records no location).</summary>
    public enum CountryCode
    {
        IN,
        US,
        GB,
        ES
    }
}
