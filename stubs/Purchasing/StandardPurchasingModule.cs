// Stand-in for Unity IAP's UnityEngine.Purchasing.StandardPurchasingModule: the platform's store.
namespace UnityEngine.Purchasing
{
    /// <summary>The platform's store: here the local stand-in store.</summary>
    public class StandardPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        StandardPurchasingModule()
        {
        }

        public static StandardPurchasingModule Instance()
        {
            return instance;
        }
    }
}
