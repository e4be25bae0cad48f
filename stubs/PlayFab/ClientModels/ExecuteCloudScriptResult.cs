// Stand-in for PlayFab's PlayFab.ClientModels.ExecuteCloudScriptResult: what a cloud script function returned, or its error.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>What a cloud script function returned, or its error.</summary>
    public class ExecuteCloudScriptResult
    {
        public object FunctionResult;
        /// <summary>Set when the function failed or does not exist.</summary>
        public ScriptExecutionError Error;
        public List<LogStatement> Logs;
    }
}
