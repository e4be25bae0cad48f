// Stand-in for PlayFab's PlayFab.ClientModels.GetUserDataRequest: reads the player's data.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>Reads the player's data.</summary>
    public class GetUserDataRequest
    {
        /// <summary>Keys to read; null reads them all.</summary>
        public List<string> Keys;
    }
}
