// Stand-in for Unity IAP's UnityEngine.Purchasing.IStoreListener: what the game hears from the store.
namespace UnityEngine.Purchasing
{
    /// <summary>What the game hears from the store.</summary>
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }
}
