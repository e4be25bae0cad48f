// Stand-in for Unity IAP's UnityEngine.Purchasing.IAppleExtensions: the App Store's extras.
using System;

namespace UnityEngine.Purchasing
{
    /// <summary>The App Store's extras.</summary>
    public interface IAppleExtensions : IStoreExtension
    {
        /// <summary>Asks the store for earlier purchases; each found one goes to ProcessPurchase, then callback(success).</summary>
        void RestoreTransactions(Action<bool> callback);
    }
}
