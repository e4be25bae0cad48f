// Stand-in for PlayFab's PlayFab.ClientModels.GetPlayerStatisticsResult: the player's statistics.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>The player's statistics.</summary>
    public class GetPlayerStatisticsResult
    {
        public List<StatisticValue> Statistics;
    }
}
