// Stand-in for Unity IAP's UnityEngine.Purchasing.PurchaseEventArgs: a paid purchase.
namespace UnityEngine.Purchasing
{
    /// <summary>A paid purchase.</summary>
    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }
}
