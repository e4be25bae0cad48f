// Stand-in for PlayFab's PlayFab.ClientModels.AddUserVirtualCurrencyRequest: adds to a virtual currency balance.
namespace PlayFab.ClientModels
{
    /// <summary>Adds to a virtual currency balance.</summary>
    public class AddUserVirtualCurrencyRequest
    {
        public int Amount;
        public string VirtualCurrency;
    }
}
