// Stand-in for PlayFab's PlayFab.ClientModels.ScriptExecutionError: why a cloud script function failed.
namespace PlayFab.ClientModels
{
    /// <summary>Why a cloud script function failed.</summary>
    public class ScriptExecutionError
    {
        /// <summary>Error code name.</summary>
        public string Error;
        public string Message;
    }
}
