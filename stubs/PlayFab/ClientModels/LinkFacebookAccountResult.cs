// Stand-in for PlayFab's PlayFab.ClientModels.LinkFacebookAccountResult: answer to LinkFacebookAccount.
namespace PlayFab.ClientModels
{
    /// <summary>Answer to LinkFacebookAccount.</summary>
    public class LinkFacebookAccountResult
    {
    }
}
