// Stand-in for PlayFab's PlayFab.ClientModels.GetLeaderboardRequest: reads the top of a statistic's leaderboard.
namespace PlayFab.ClientModels
{
    /// <summary>Reads the top of a statistic's leaderboard.</summary>
    public class GetLeaderboardRequest
    {
        public string StatisticName;
        /// <summary>How many entries at most (10 when null).</summary>
        public int? MaxResultsCount;
        public PlayerProfileViewConstraints ProfileConstraints;
    }
}
