// Stand-in for PlayFab's PlayFab.ClientModels.LinkFacebookAccountRequest: links a Facebook account to the player.
namespace PlayFab.ClientModels
{
    /// <summary>Links a Facebook account to the player.</summary>
    public class LinkFacebookAccountRequest
    {
        public string AccessToken;
        /// <summary>Takes the Facebook account from another player that has it linked.</summary>
        public bool? ForceLink;
    }
}
