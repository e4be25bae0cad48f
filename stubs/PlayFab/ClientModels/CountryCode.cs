// Stand-in for PlayFab's PlayFab.ClientModels.CountryCode: ISO country codes of a player's location.
namespace PlayFab.ClientModels
{
    /// <summary>ISO country codes of a player's location. The stand-in records no location, so it names none.</summary>
    public enum CountryCode
    {
    }
}
