// Stand-in for PlayFab's PlayFab.ClientModels.CatalogItem: one item of the title's catalog.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>One item of the title's catalog.</summary>
    public class CatalogItem
    {
        public string ItemId;
        public string ItemClass;
        public string DisplayName;
        public string Description;
        public List<string> Tags;
        /// <summary>Free text; the game keeps JSON in it.</summary>
        public string CustomData;
        /// <summary>Price by currency code.</summary>
        public Dictionary<string, uint> VirtualCurrencyPrices;
        /// <summary>Set for a consumable item.</summary>
        public CatalogItemConsumableInfo Consumable;
        /// <summary>Set for a bundle: what buying it grants.</summary>
        public CatalogItemBundleInfo Bundle;
    }
}
