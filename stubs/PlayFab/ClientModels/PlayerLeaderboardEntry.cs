// Stand-in for PlayFab's PlayFab.ClientModels.PlayerLeaderboardEntry: one player's place on a leaderboard.
namespace PlayFab.ClientModels
{
    /// <summary>One player's place on a leaderboard.</summary>
    public class PlayerLeaderboardEntry
    {
        /// <summary>Place, from 0.</summary>
        public int Position;
        public int StatValue;
        public PlayerProfileModel Profile;
    }
}
