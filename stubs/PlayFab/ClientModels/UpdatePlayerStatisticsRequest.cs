// Stand-in for PlayFab's PlayFab.ClientModels.UpdatePlayerStatisticsRequest: sends statistic values.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>Sends statistic values.</summary>
    public class UpdatePlayerStatisticsRequest
    {
        public List<StatisticUpdate> Statistics;
    }
}
