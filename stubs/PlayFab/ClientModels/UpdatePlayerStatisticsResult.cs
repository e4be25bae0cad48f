// Stand-in for PlayFab's PlayFab.ClientModels.UpdatePlayerStatisticsResult: answer to UpdatePlayerStatistics.
namespace PlayFab.ClientModels
{
    /// <summary>Answer to UpdatePlayerStatistics.</summary>
    public class UpdatePlayerStatisticsResult
    {
    }
}
