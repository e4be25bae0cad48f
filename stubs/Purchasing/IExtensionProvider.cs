// Stand-in for Unity IAP's UnityEngine.Purchasing.IExtensionProvider: the store's platform extras.
namespace UnityEngine.Purchasing
{
    /// <summary>The store's platform extras.</summary>
    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }
}
