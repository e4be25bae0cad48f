// Stand-in for PlayFab's PlayFab.ClientModels.GetLeaderboardResult: a leaderboard, best first.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>A leaderboard, best first.</summary>
    public class GetLeaderboardResult
    {
        public List<PlayerLeaderboardEntry> Leaderboard;
    }
}
