// Stand-in for PlayFab's PlayFab.ClientModels.GetTitleDataResult: the title's data by key.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>The title's data by key.</summary>
    public class GetTitleDataResult
    {
        public Dictionary<string, string> Data;
    }
}
