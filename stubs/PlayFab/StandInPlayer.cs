// Stand-in for PlayFab's game server: one player of the title as saved (stand-in's own type, not PlayFab API).
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;

namespace PlayFab
{
    /// <summary>One player of the stand-in title: account, profile, balances, items, data and statistics.</summary>
    internal class StandInPlayer
    {
        public string PlayFabId;
        public string CustomId;
        public string DisplayName;
        public DateTime Created;
        public DateTime LastLogin;
        public string AvatarUrl;
        /// <summary>Linked Facebook user id; null while none is linked.</summary>
        public string FacebookId;
        /// <summary>Balance by currency code.</summary>
        public Dictionary<string, int> VirtualCurrency = new Dictionary<string, int>();
        public List<ItemInstance> Inventory = new List<ItemInstance>();
        /// <summary>User data by key.</summary>
        public Dictionary<string, string> Data = new Dictionary<string, string>();
        /// <summary>Highest value sent, by statistic name.</summary>
        public Dictionary<string, int> Statistics = new Dictionary<string, int>();
    }
}
