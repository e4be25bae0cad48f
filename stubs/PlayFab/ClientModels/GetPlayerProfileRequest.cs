// Stand-in for PlayFab's PlayFab.ClientModels.GetPlayerProfileRequest: reads the player's profile.
namespace PlayFab.ClientModels
{
    /// <summary>Reads the player's profile.</summary>
    public class GetPlayerProfileRequest
    {
        public PlayerProfileViewConstraints ProfileConstraints;
    }
}
