// Stand-in for PlayFab's PlayFab.ClientModels.ItemInstance: one item the player owns.
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>One item the player owns.</summary>
    public class ItemInstance
    {
        public string ItemId;
        /// <summary>Unique id of this instance.</summary>
        public string ItemInstanceId;
        public string ItemClass;
        public string DisplayName;
        /// <summary>Uses left of a consumable; null for a durable item.</summary>
        public int? RemainingUses;
        public Dictionary<string, string> CustomData;
    }
}
