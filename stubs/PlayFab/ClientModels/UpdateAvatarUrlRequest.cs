// Stand-in for PlayFab's PlayFab.ClientModels.UpdateAvatarUrlRequest: sets the player's avatar URL.
namespace PlayFab.ClientModels
{
    /// <summary>Sets the player's avatar URL.</summary>
    public class UpdateAvatarUrlRequest
    {
        public string ImageUrl;
    }
}
