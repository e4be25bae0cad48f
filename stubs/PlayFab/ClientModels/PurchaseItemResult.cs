// Stand-in for PlayFab's PlayFab.ClientModels.PurchaseItemResult: the items a purchase granted (the item first, then a bundle's contents).
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>The items a purchase granted (the item first, then a bundle's contents).</summary>
    public class PurchaseItemResult
    {
        public List<ItemInstance> Items;
    }
}
