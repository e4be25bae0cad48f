// Stand-in for PlayFab's PlayFab.ClientModels.GetUserDataResult: the player's data records by key.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>The player's data records by key.</summary>
    public class GetUserDataResult
    {
        public Dictionary<string, UserDataRecord> Data;
    }
}
