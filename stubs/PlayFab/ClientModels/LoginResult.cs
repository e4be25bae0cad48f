// Stand-in for PlayFab's PlayFab.ClientModels.LoginResult: the signed-in player.
namespace PlayFab.ClientModels
{
    /// <summary>The signed-in player.</summary>
    public class LoginResult
    {
        /// <summary>True when this login made the account.</summary>
        public bool NewlyCreated;
    }
}
