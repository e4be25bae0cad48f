// Stand-in for Unity IAP's UnityEngine.Purchasing.ProductMetadata: the store's listing of a product.
namespace UnityEngine.Purchasing
{
    /// <summary>The store's listing of a product.</summary>
    public class ProductMetadata
    {
        /// <summary>The price as the store shows it, e.g. "$0.99".</summary>
        public string localizedPriceString { get; private set; }

        public ProductMetadata(string localizedPriceString)
        {
            this.localizedPriceString = localizedPriceString;
        }
    }
}
