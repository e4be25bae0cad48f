// Stand-in for PlayFab's PlayFab.ClientModels.UnlinkFacebookAccountResult: answer to UnlinkFacebookAccount.
namespace PlayFab.ClientModels
{
    /// <summary>Answer to UnlinkFacebookAccount.</summary>
    public class UnlinkFacebookAccountResult
    {
    }
}
