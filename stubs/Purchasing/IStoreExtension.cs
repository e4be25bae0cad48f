// Stand-in for Unity IAP's UnityEngine.Purchasing.IStoreExtension: a platform extra of the store.
namespace UnityEngine.Purchasing
{
    /// <summary>A platform extra of the store.</summary>
    public interface IStoreExtension
    {
    }
}
