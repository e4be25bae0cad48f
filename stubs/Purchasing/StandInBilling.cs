// Stand-in member of Unity IAP (not in Unity's API): lets a test pay for one purchase.
namespace UnityEngine.Purchasing
{
    /// <summary>
    /// The stand-in store answers every purchase unpaid. Only a test's own call to
    /// <see cref="PayNextPurchase"/> makes the next purchase of a known product paid.
    /// </summary>
    public static class StandInBilling
    {
        internal static bool isNextPurchasePaid;

        /// <summary>The next purchase of a known product goes to ProcessPurchase instead of OnPurchaseFailed.</summary>
        public static void PayNextPurchase()
        {
            isNextPurchasePaid = true;
        }
    }
}
