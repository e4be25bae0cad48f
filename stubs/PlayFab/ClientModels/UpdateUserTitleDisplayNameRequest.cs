// Stand-in for PlayFab's PlayFab.ClientModels.UpdateUserTitleDisplayNameRequest: sets the player's display name.
namespace PlayFab.ClientModels
{
    /// <summary>Sets the player's display name.</summary>
    public class UpdateUserTitleDisplayNameRequest
    {
        public string DisplayName;
    }
}
