// Stand-in for PlayFab's PlayFab.ClientModels.GetPlayerStatisticsRequest: reads the player's statistics.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>Reads the player's statistics.</summary>
    public class GetPlayerStatisticsRequest
    {
        /// <summary>Statistics to read; null or empty reads them all.</summary>
        public List<string> StatisticNames;
    }
}
