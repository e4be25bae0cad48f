// Stand-in for Unity IAP's UnityEngine.Purchasing.ProductDefinition: what a product is.
namespace UnityEngine.Purchasing
{
    /// <summary>What a product is: its id.</summary>
    public class ProductDefinition
    {
        public string id { get; private set; }

        internal ProductDefinition(string id)
        {
            this.id = id;
        }
    }
}
