// Stand-in for Unity IAP's UnityEngine.Purchasing.ProductType: how a product may be bought.
namespace UnityEngine.Purchasing
{
    /// <summary>How a product may be bought.</summary>
    public enum ProductType
    {
        /// <summary>Bought again and again, used up at once.</summary>
        Consumable
    }
}
