// Stand-in for PlayFab's PlayFab.ClientModels.CatalogItemBundleInfo: the items and currencies a bundle grants.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>The items and currencies a bundle grants.</summary>
    public class CatalogItemBundleInfo
    {
        public List<string> BundledItems;
        public Dictionary<string, uint> BundledVirtualCurrencies;
    }
}
