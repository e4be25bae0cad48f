// Stand-in for PlayFab's PlayFab.ClientModels.GetUserInventoryResult: the player's items and virtual currency balances.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>The player's items and virtual currency balances.</summary>
    public class GetUserInventoryResult
    {
        public List<ItemInstance> Inventory;
        /// <summary>Balance by currency code (CO, WR, XP).</summary>
        public Dictionary<string, int> VirtualCurrency;
    }
}
