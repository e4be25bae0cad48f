// Stand-in for PlayFab's PlayFab.ClientModels.CatalogItemConsumableInfo: how many uses a consumable item has.
namespace PlayFab.ClientModels
{
    /// <summary>How many uses a consumable item has.</summary>
    public class CatalogItemConsumableInfo
    {
        public uint? UsageCount;
    }
}
