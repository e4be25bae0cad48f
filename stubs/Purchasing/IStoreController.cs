// Stand-in for Unity IAP's UnityEngine.Purchasing.IStoreController: the initialized store.
namespace UnityEngine.Purchasing
{
    /// <summary>The initialized store.</summary>
    public interface IStoreController
    {
        ProductCollection products { get; }

        /// <summary>Starts buying a product; the answer comes through the <see cref="IStoreListener"/>.</summary>
        void InitiatePurchase(string productId);
    }
}
