// Stand-in for PlayFab's PlayFab.ClientModels.UpdateUserDataRequest: writes values of the player's data.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>Writes values of the player's data.</summary>
    public class UpdateUserDataRequest
    {
        public Dictionary<string, string> Data;
    }
}
