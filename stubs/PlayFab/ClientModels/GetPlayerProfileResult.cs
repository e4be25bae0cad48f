// Stand-in for PlayFab's PlayFab.ClientModels.GetPlayerProfileResult: the player's profile.
namespace PlayFab.ClientModels
{
    /// <summary>The player's profile.</summary>
    public class GetPlayerProfileResult
    {
        public PlayerProfileModel PlayerProfile;
    }
}
