// Stand-in for Unity IAP's UnityEngine.Purchasing.ProductCollection: the store's products.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    /// <summary>The store's products.</summary>
    public class ProductCollection
    {
        readonly List<Product> products;

        internal ProductCollection(List<Product> products)
        {
            this.products = products;
        }

        /// <summary>The product of that id; null when the store has none.</summary>
        public Product WithID(string id)
        {
            return products.Find(product => product.definition.id == id);
        }
    }
}
