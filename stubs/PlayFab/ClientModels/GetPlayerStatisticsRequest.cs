// Stand-in for PlayFab's PlayFab.ClientModels.GetPlayerStatisticsRequest: reads the player's statistics.

namespace PlayFab.ClientModels
{
    /// <summary>Reads the player's statistics.</summary>
    public class GetPlayerStatisticsRequest
    {
    }
}
