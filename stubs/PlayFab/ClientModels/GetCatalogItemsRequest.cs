// Stand-in for PlayFab's PlayFab.ClientModels.GetCatalogItemsRequest: reads the catalog.
namespace PlayFab.ClientModels
{
    /// <summary>Reads the catalog.</summary>
    public class GetCatalogItemsRequest
    {
        public string CatalogVersion;
    }
}
