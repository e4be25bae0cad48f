// Stand-in for PlayFab's PlayFab.ClientModels.GetTitleDataRequest: reads the title's data.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>Reads the title's data.</summary>
    public class GetTitleDataRequest
    {
        /// <summary>Keys to read; null reads them all.</summary>
        public List<string> Keys;
    }
}
