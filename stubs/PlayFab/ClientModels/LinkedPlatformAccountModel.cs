// Stand-in for PlayFab's PlayFab.ClientModels.LinkedPlatformAccountModel: an account of another platform linked to the player.
namespace PlayFab.ClientModels
{
    /// <summary>An account of another platform linked to the player.</summary>
    public class LinkedPlatformAccountModel
    {
        public LoginIdentityProvider? Platform;
        public string PlatformUserId;
        public string Username;
    }
}
