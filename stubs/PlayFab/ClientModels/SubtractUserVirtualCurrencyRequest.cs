// Stand-in for PlayFab's PlayFab.ClientModels.SubtractUserVirtualCurrencyRequest: takes from a virtual currency balance.
namespace PlayFab.ClientModels
{
    /// <summary>Takes from a virtual currency balance.</summary>
    public class SubtractUserVirtualCurrencyRequest
    {
        public int Amount;
        public string VirtualCurrency;
    }
}
