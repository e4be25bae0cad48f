// Stand-in for the store behind Unity IAP: answers the game's listener at once, without payment.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// The local store: the n-th product costs "$n.99"; a purchase is declined unless a test
    /// called <see cref="StandInBilling.PayNextPurchase"/>; restore finds nothing.
    /// </summary>
    internal class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        readonly IStoreListener listener;

        public ProductCollection products { get; private set; }

        internal StandInStore(IStoreListener listener, List<ProductDefinition> definitions)
        {
            this.listener = listener;
            products = new ProductCollection(definitions.Select((definition, index) => new Product(
                definition,
                new ProductMetadata(string.Format(CultureInfo.InvariantCulture, "${0}.99", index)))).ToList());
        }

        public void InitiatePurchase(string productId)
        {
            Product product = products.WithID(productId);
            if (product == null)
            {
                Product unknown = new Product(new ProductDefinition(productId), new ProductMetadata(string.Empty));
                listener.OnPurchaseFailed(unknown, PurchaseFailureReason.ProductUnavailable);
                return;
            }

            if (!StandInBilling.isNextPurchasePaid)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }

            StandInBilling.isNextPurchasePaid = false;
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return (T)(IStoreExtension)this;
        }

        /// <summary>Nothing was bought before, so nothing is restored.</summary>
        public void RestoreTransactions(Action<bool> callback)
        {
            callback(true);
        }
    }
}
