// Stand-in for PlayFab's PlayFab.ClientModels.PlayerProfileViewConstraints: which profile fields an answer fills in.
namespace PlayFab.ClientModels
{
    /// <summary>Which profile fields an answer fills in.</summary>
    public class PlayerProfileViewConstraints
    {
        public bool ShowAvatarUrl;
        public bool ShowCreated;
        public bool ShowDisplayName;
        public bool ShowLastLogin;
        public bool ShowLinkedAccounts;
        public bool ShowLocations;
    }
}
