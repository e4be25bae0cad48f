// Stand-in for PlayFab's PlayFab.ClientModels.ExecuteCloudScriptRequest: runs a cloud script function of the title.
namespace PlayFab.ClientModels
{
    /// <summary>Runs a cloud script function of the title.</summary>
    public class ExecuteCloudScriptRequest
    {
        public string FunctionName;
        /// <summary>The function's argument object.</summary>
        public object FunctionParameter;
        public bool? GeneratePlayStreamEvent;
        public CloudScriptRevisionOption? RevisionSelection;
        public int? SpecificRevision;
    }
}
