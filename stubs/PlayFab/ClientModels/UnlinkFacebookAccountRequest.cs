// Stand-in for PlayFab's PlayFab.ClientModels.UnlinkFacebookAccountRequest: unlinks the player's Facebook account.
namespace PlayFab.ClientModels
{
    /// <summary>Unlinks the player's Facebook account.</summary>
    public class UnlinkFacebookAccountRequest
    {
    }
}
