// Stand-in for Unity IAP's UnityEngine.Purchasing.PurchaseProcessingResult: the game's answer to a purchase.
namespace UnityEngine.Purchasing
{
    /// <summary>The game's answer to a purchase.</summary>
    public enum PurchaseProcessingResult
    {
        /// <summary>The game has granted the purchase.</summary>
        Complete
    }
}
