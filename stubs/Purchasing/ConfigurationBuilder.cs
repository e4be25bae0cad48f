// Stand-in for Unity IAP's UnityEngine.Purchasing.ConfigurationBuilder: the products the game sells.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    /// <summary>The products the game sells, in the order added.</summary>
    public class ConfigurationBuilder
    {
        internal List<ProductDefinition> products = new List<ProductDefinition>();

        ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>Every product is sold the same way here, so the type is not kept.</summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id));
            return this;
        }
    }
}
