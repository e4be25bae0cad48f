// Stand-in for Unity IAP's UnityEngine.Purchasing.InitializationFailureReason: why the store did not start.
namespace UnityEngine.Purchasing
{
    /// <summary>Why the store did not start. The stand-in store always starts, so it names none.</summary>
    public enum InitializationFailureReason
    {
    }
}
