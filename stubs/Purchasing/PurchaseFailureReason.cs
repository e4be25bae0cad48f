// Stand-in for Unity IAP's UnityEngine.Purchasing.PurchaseFailureReason: why a purchase failed.
namespace UnityEngine.Purchasing
{
    /// <summary>Why a purchase failed.</summary>
    public enum PurchaseFailureReason
    {
        /// <summary>The store has no product of that id.</summary>
        ProductUnavailable,
        /// <summary>The payment was not made.</summary>
        PaymentDeclined
    }
}
