// Stand-in for PlayFab's PlayFab.ClientModels.ConsumeItemRequest: uses up uses of a consumable item.
namespace PlayFab.ClientModels
{
    /// <summary>Uses up uses of a consumable item.</summary>
    public class ConsumeItemRequest
    {
        public string ItemInstanceId;
        public int ConsumeCount;
    }
}
