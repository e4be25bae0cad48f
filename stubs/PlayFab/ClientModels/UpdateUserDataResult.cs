// Stand-in for PlayFab's PlayFab.ClientModels.UpdateUserDataResult: answer to UpdateUserData.
namespace PlayFab.ClientModels
{
    /// <summary>Answer to UpdateUserData.</summary>
    public class UpdateUserDataResult
    {
    }
}
