// Stand-in for Unity IAP's UnityEngine.Purchasing.ProductDefinition: what a product is.
namespace UnityEngine.Purchasing
{
    /// <summary>What a product is.</summary>
    public class ProductDefinition
    {
        public string id { get; private set; }
        public ProductType type { get; private set; }

        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }
    }
}
