// Stand-in for PlayFab's PlayFab.ClientModels.PlayerProfileModel: a player's profile.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>A player's profile.</summary>
    public class PlayerProfileModel
    {
        public string PlayerId;
        public string DisplayName;
        public DateTime? Created;
        public DateTime? LastLogin;
        public List<LocationModel> Locations;
        public string AvatarUrl;
        public List<LinkedPlatformAccountModel> LinkedAccounts;
    }
}
