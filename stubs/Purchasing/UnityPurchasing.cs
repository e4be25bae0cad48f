// Stand-in for Unity IAP's UnityEngine.Purchasing.UnityPurchasing: starts the store.
namespace UnityEngine.Purchasing
{
    /// <summary>Starts the store.</summary>
    public static class UnityPurchasing
    {
        /// <summary>Starts the local store with the builder's products and calls OnInitialized at once.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StandInStore store = new StandInStore(listener, builder.products);
            listener.OnInitialized(store, store);
        }
    }
}
