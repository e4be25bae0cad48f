// Stand-in for PlayFab's PlayFab.ClientModels.StatisticUpdate: one statistic value sent.
namespace PlayFab.ClientModels
{
    /// <summary>One statistic value sent.</summary>
    public class StatisticUpdate
    {
        public string StatisticName;
        public int Value;
    }
}
