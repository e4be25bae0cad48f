// Stand-in for PlayFab's PlayFab.ClientModels.UpdateUserTitleDisplayNameResult: the display name set.
namespace PlayFab.ClientModels
{
    /// <summary>The display name set.</summary>
    public class UpdateUserTitleDisplayNameResult
    {
        public string DisplayName;
    }
}
