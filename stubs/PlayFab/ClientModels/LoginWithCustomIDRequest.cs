// Stand-in for PlayFab's PlayFab.ClientModels.LoginWithCustomIDRequest: signs in by a custom id, optionally making the account.
namespace PlayFab.ClientModels
{
    /// <summary>Signs in by a custom id, optionally making the account.</summary>
    public class LoginWithCustomIDRequest
    {
        /// <summary>The id the player is known by (the device id for a guest).</summary>
        public string CustomId;
        /// <summary>Makes the account when no player has this custom id.</summary>
        public bool? CreateAccount;
    }
}
