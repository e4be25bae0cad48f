// Stand-in for PlayFab's PlayFab.ClientModels.GetCatalogItemsResult: the catalog.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>The catalog.</summary>
    public class GetCatalogItemsResult
    {
        public List<CatalogItem> Catalog;
    }
}
