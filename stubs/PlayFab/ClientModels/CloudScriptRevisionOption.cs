// Stand-in for PlayFab's PlayFab.ClientModels.CloudScriptRevisionOption: which revision of the cloud script runs.
namespace PlayFab.ClientModels
{
    /// <summary>Which revision of the cloud script runs. The stand-in title has one, so it names none.</summary>
    public enum CloudScriptRevisionOption
    {
    }
}
