// Stand-in for Unity IAP's UnityEngine.Purchasing.Product: a product of the store.
namespace UnityEngine.Purchasing
{
    /// <summary>A product of the store.</summary>
    public class Product
    {
        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }

        internal Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
        }
    }
}
