// Stand-in for PlayFab's PlayFab.ClientModels.PurchaseItemRequest: buys a catalog item with virtual currency.
namespace PlayFab.ClientModels
{
    /// <summary>Buys a catalog item with virtual currency.</summary>
    public class PurchaseItemRequest
    {
        public string CatalogVersion;
        public string ItemId;
        /// <summary>The price the client expects; must match the catalog's.</summary>
        public int Price;
        public string VirtualCurrency;
    }
}
