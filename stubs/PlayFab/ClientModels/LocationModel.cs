// Stand-in for PlayFab's PlayFab.ClientModels.LocationModel: a place the player logged in from.
namespace PlayFab.ClientModels
{
    /// <summary>A place the player logged in from.</summary>
    public class LocationModel
    {
        public CountryCode? CountryCode;
        public string City;
    }
}
