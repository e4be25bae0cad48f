// Stand-in for PlayFab's PlayFab.ClientModels.ModifyUserVirtualCurrencyResult: a virtual currency's new balance.
namespace PlayFab.ClientModels
{
    /// <summary>A virtual currency's new balance.</summary>
    public class ModifyUserVirtualCurrencyResult
    {
        public string VirtualCurrency;
        public int Balance;
    }
}
