// Stand-in for PlayFab's PlayFab.ClientModels.ConsumeItemResult: the uses left of a consumed item.
namespace PlayFab.ClientModels
{
    /// <summary>The uses left of a consumed item.</summary>
    public class ConsumeItemResult
    {
        public string ItemInstanceId;
        public int RemainingUses;
    }
}
