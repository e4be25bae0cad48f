// Stand-in for PlayFab's PlayFab.ClientModels.StatisticValue: one statistic the title keeps for the player.
namespace PlayFab.ClientModels
{
    /// <summary>One statistic the title keeps for the player.</summary>
    public class StatisticValue
    {
        public string StatisticName;
        public int Value;
    }
}
