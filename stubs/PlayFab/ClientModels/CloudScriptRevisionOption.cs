// Stand-in for PlayFab's PlayFab.ClientModels.CloudScriptRevisionOption: which revision of the cloud script runs.
namespace PlayFab.ClientModels
{
    /// <summary>Which revision of the cloud script runs.</summary>
    public enum CloudScriptRevisionOption
    {
        Live,
        Latest,
        Specific
    }
}
