// Stand-in for PlayFab's PlayFab.ClientModels.LoginIdentityProvider: the platforms an account can be linked to (those used here).
namespace PlayFab.ClientModels
{
    /// <summary>The platforms an account can be linked to (those used here).</summary>
    public enum LoginIdentityProvider
    {
        Facebook
    }
}
