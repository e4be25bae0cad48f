using System;
using System.Linq;
using RSG;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the catalog's IAP items through the store (billing). The store's price strings go into
/// the catalog's items; a purchase the store accepts raises ProcessPurchaseEvent, which grants it.
/// </summary>
public class IAPsSystem : MonoBehaviourSingleton<IAPsSystem>, IStoreListener
{
    #region Fields

    public delegate void ProcessPurchaseEventHandler(string iapItemID);

    /// <summary>
    /// Raised with the catalog ID of an IAP item once the store has accepted its purchase.
    /// </summary>
    public static event ProcessPurchaseEventHandler ProcessPurchaseEvent = (iapItemID) => { };

    private Catalog catalog;
    private IStoreController storeController;
    private IExtensionProvider extensionProvider;

    #endregion

    #region Methods

    /// <summary>
    /// Init method.
    /// Registers every IAP item of the catalog with the store as a consumable product.
    /// </summary>
    public void Init(Catalog catalog)
    {
        this.catalog = catalog;

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        catalog.iapItems.ForEach(iapItem => builder.AddProduct(iapItem.id, ProductType.Consumable));

        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// InitiatePurchase method.
    /// Asks the store to buy the item; the answer comes through ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    public void InitiatePurchase(string iapItemID)
    {
        storeController.InitiatePurchase(iapItemID);
    }

    /// <summary>
    /// RestorePurchases method.
    /// Resolves with the restore's result message; restored purchases come through ProcessPurchase.
    /// </summary>
    public Promise<string> RestorePurchases()
    {
        Promise<string> promise = new Promise<string>();

        extensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions(result =>
        {
            if (result)
            {
                promise.Resolve("IAPs: purchases restored.");
            }
            else
            {
                promise.Reject(new Exception("IAPs: restoring purchases failed."));
            }
        });

        return promise;
    }

    #endregion

    #region IStoreListener

    /// <summary>
    /// OnInitialized method.
    /// Stores the store's localized price string in each IAP item of the catalog.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        extensionProvider = extensions;

        // A copy is walked, since SetIAPItem writes into the catalog's list.
        foreach (CatalogIAPItem iapItem in catalog.iapItems.ToList())
        {
            iapItem.localizedPriceString = controller.products.WithID(iapItem.id).metadata.localizedPriceString;
            catalog.SetIAPItem(iapItem);
        }
    }

    /// <summary>
    /// OnInitializeFailed method.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.LogWarning("IAPs: the store failed to initialize: " + error);
    }

    /// <summary>
    /// ProcessPurchase method.
    /// Called by the store for a purchase it accepted.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        ProcessPurchaseEvent(e.purchasedProduct.definition.id);

        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// OnPurchaseFailed method.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.LogWarning("IAPs: purchase of " + product.definition.id + " failed: " + reason);
    }

    #endregion
}
