// Stand-in for PlayFab's PlayFab.ClientModels.GetUserInventoryRequest: reads the player's items and balances.
namespace PlayFab.ClientModels
{
    /// <summary>Reads the player's items and balances.</summary>
    public class GetUserInventoryRequest
    {
    }
}
