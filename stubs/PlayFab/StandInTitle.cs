// Stand-in for PlayFab's game server: the game's title, in process (stand-in's own type, not PlayFab API).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PlayFab.ClientModels;

namespace PlayFab
{
    /// <summary>
    /// The server side of every client call. Catalog and title data come from the seed files;
    /// the players are saved to persistentDataPath after every change.
    /// </summary>
    internal class StandInTitle
    {
        #region Constants
        const string SaveFileName = "playfab-title.json";
        const int DefaultLeaderboardSize = 10;
        /// <summary>
        /// The title's currencies are fixed here, and each new player starts at 0 of each. In
        /// PlayFab, the currencies and their initial deposits are set up on the title.
        /// </summary>
        static readonly string[] Currencies = { "CO", "WR", "XP" };
        #endregion

        #region Non public members
        static List<CatalogItem> catalog;
        static Dictionary<string, string> titleData;
        static StandInTitle current;

        string folder;
        StandInPlayer player;
        #endregion

        #region Public members
        /// <summary>Every player of the title (the saved state).</summary>
        public List<StandInPlayer> Players = new List<StandInPlayer>();

        /// <summary>The title saved under the current persistentDataPath, loaded at the first call after it changed.</summary>
        public static StandInTitle Current
        {
            get
            {
                string path = UnityEngine.Application.persistentDataPath;
                if (current == null || current.folder != path)
                {
                    string file = Path.Combine(path, SaveFileName);
                    // The players are kept in a JSON file under persistentDataPath rather than on
                    // PlayFab's servers, so each persistentDataPath holds its own separate set of
                    // players.
                    current = File.Exists(file) ? JsonConvert.DeserializeObject<StandInTitle>(File.ReadAllText(file)) : new StandInTitle();
                    current.folder = path;
                }
                return current;
            }
        }

        /// <summary>True once a login made a player the current one.</summary>
        [JsonIgnore]
        public bool IsLoggedIn => player != null;
        #endregion

        #region Seed
        static List<CatalogItem> Catalog
        {
            get
            {
                if (catalog == null)
                {
                    // Only one catalog is read, from the seed file, whereas a PlayFab title can
                    // hold several catalog versions.
                    catalog = JsonConvert.DeserializeObject<List<CatalogItem>>(ReadSeed("Catalog.json"));
                }
                return catalog;
            }
        }

        static Dictionary<string, string> TitleData
        {
            get
            {
                if (titleData == null)
                {
                    titleData = JsonConvert.DeserializeObject<Dictionary<string, string>>(ReadSeed("TitleData.json"));
                }
                return titleData;
            }
        }

        static string ReadSeed(string fileName)
        {
            return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PlayFab", fileName));
        }
        #endregion

        #region Account and profile
        public LoginResult LoginWithCustomID(LoginWithCustomIDRequest request)
        {
            StandInPlayer found = Players.FirstOrDefault(p => p.CustomId == request.CustomId);
            bool created = found == null;
            if (created)
            {
                if (request.CreateAccount != true)
                {
                    throw new StandInTitleError("User not found");
                }
                found = new StandInPlayer { PlayFabId = NewId(), CustomId = request.CustomId, Created = DateTime.UtcNow };
                foreach (string code in Currencies)
                {
                    found.VirtualCurrency[code] = 0;
                }
                Players.Add(found);
            }
            found.LastLogin = DateTime.UtcNow;
            player = found;
            Save();
            // The result sets only NewlyCreated; PlayFab's login result also carries the player's
            // id and a session ticket.
            return new LoginResult { NewlyCreated = created };
        }

        public GetPlayerProfileResult GetPlayerProfile(GetPlayerProfileRequest request)
        {
            return new GetPlayerProfileResult { PlayerProfile = Profile(player, request.ProfileConstraints) };
        }

        public UpdateUserTitleDisplayNameResult UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request)
        {
            player.DisplayName = request.DisplayName;
            Save();
            return new UpdateUserTitleDisplayNameResult { DisplayName = player.DisplayName };
        }

        public EmptyResponse UpdateAvatarUrl(UpdateAvatarUrlRequest request)
        {
            player.AvatarUrl = request.ImageUrl;
            Save();
            return new EmptyResponse();
        }

        /// <summary>Links the Facebook user of the token, as the Facebook stand-in knows it.</summary>
        public LinkFacebookAccountResult LinkFacebookAccount(LinkFacebookAccountRequest request)
        {
            Facebook.Unity.AccessToken token = Facebook.Unity.AccessToken.CurrentAccessToken;
            if (token == null || string.IsNullOrEmpty(request.AccessToken) || token.TokenString != request.AccessToken)
            {
                throw new StandInTitleError("Invalid Facebook access token");
            }
            if (player.FacebookId != null && player.FacebookId != token.UserId)
            {
                throw new StandInTitleError("The player already has another Facebook account linked");
            }
            StandInPlayer other = Players.FirstOrDefault(p => p != player && p.FacebookId == token.UserId);
            if (other != null)
            {
                if (request.ForceLink != true)
                {
                    throw new StandInTitleError("This Facebook account is already linked to another player");
                }
                other.FacebookId = null;
            }
            player.FacebookId = token.UserId;
            Save();
            return new LinkFacebookAccountResult();
        }

        public UnlinkFacebookAccountResult UnlinkFacebookAccount(UnlinkFacebookAccountRequest request)
        {
            if (player.FacebookId == null)
            {
                throw new StandInTitleError("No Facebook account is linked");
            }
            player.FacebookId = null;
            Save();
            return new UnlinkFacebookAccountResult();
        }
        #endregion

        #region Currencies and inventory
        public ModifyUserVirtualCurrencyResult AddUserVirtualCurrency(AddUserVirtualCurrencyRequest request)
        {
            int balance = Balance(request.VirtualCurrency) + request.Amount;
            player.VirtualCurrency[request.VirtualCurrency] = balance;
            Save();
            return new ModifyUserVirtualCurrencyResult { VirtualCurrency = request.VirtualCurrency, Balance = balance };
        }

        public ModifyUserVirtualCurrencyResult SubtractUserVirtualCurrency(SubtractUserVirtualCurrencyRequest request)
        {
            int balance = Balance(request.VirtualCurrency) - request.Amount;
            if (balance < 0)
            {
                throw new StandInTitleError("Insufficient funds: " + request.VirtualCurrency + " balance is short");
            }
            player.VirtualCurrency[request.VirtualCurrency] = balance;
            Save();
            return new ModifyUserVirtualCurrencyResult { VirtualCurrency = request.VirtualCurrency, Balance = balance };
        }

        public GetUserInventoryResult GetUserInventory(GetUserInventoryRequest request)
        {
            return new GetUserInventoryResult
            {
                Inventory = player.Inventory.Select(Copy).ToList(),
                VirtualCurrency = new Dictionary<string, int>(player.VirtualCurrency)
            };
        }

        /// <summary>Buys a catalog item at its catalog price, then grants it (a bundle with its contents).</summary>
        public PurchaseItemResult PurchaseItem(PurchaseItemRequest request)
        {
            CatalogItem item = Catalog.FirstOrDefault(i => i.ItemId == request.ItemId);
            if (item == null)
            {
                throw new StandInTitleError("Item not found in the catalog: " + request.ItemId);
            }
            uint price;
            if (item.VirtualCurrencyPrices == null || !item.VirtualCurrencyPrices.TryGetValue(request.VirtualCurrency ?? "", out price))
            {
                throw new StandInTitleError("Item " + request.ItemId + " is not for sale for " + request.VirtualCurrency);
            }
            if (price != request.Price)
            {
                throw new StandInTitleError("Wrong price for " + request.ItemId + ": it costs " + price + " " + request.VirtualCurrency);
            }
            int balance = Balance(request.VirtualCurrency);
            if (balance < request.Price)
            {
                throw new StandInTitleError("Insufficient funds: " + request.VirtualCurrency + " balance is short");
            }
            player.VirtualCurrency[request.VirtualCurrency] = balance - request.Price;
            var granted = new List<ItemInstance>();
            Grant(item, granted);
            Save();
            return new PurchaseItemResult { Items = granted.Select(Copy).ToList() };
        }

        /// <summary>Lowers an item's uses; the item goes at 0.</summary>
        public ConsumeItemResult ConsumeItem(ConsumeItemRequest request)
        {
            ItemInstance item = player.Inventory.FirstOrDefault(i => i.ItemInstanceId == request.ItemInstanceId);
            if (item == null)
            {
                throw new StandInTitleError("Item instance not found: " + request.ItemInstanceId);
            }
            if (!item.RemainingUses.HasValue)
            {
                throw new StandInTitleError("Item " + item.ItemId + " is not consumable");
            }
            if (request.ConsumeCount > item.RemainingUses.Value)
            {
                throw new StandInTitleError("Item " + item.ItemId + " has only " + item.RemainingUses.Value + " uses left");
            }
            item.RemainingUses -= request.ConsumeCount;
            if (item.RemainingUses.Value == 0)
            {
                player.Inventory.Remove(item);
            }
            Save();
            return new ConsumeItemResult();
        }

        public GetCatalogItemsResult GetCatalogItems(GetCatalogItemsRequest request)
        {
            return new GetCatalogItemsResult { Catalog = Catalog.ToList() };
        }
        #endregion

        #region Data and statistics
        public GetUserDataResult GetUserData(GetUserDataRequest request)
        {
            // Records carry only the value; PlayFab's user data records also give the last update
            // time and the permission.
            return new GetUserDataResult
            {
                Data = player.Data
                    .Where(d => request.Keys == null || request.Keys.Contains(d.Key))
                    .ToDictionary(d => d.Key, d => new UserDataRecord { Value = d.Value })
            };
        }

        public UpdateUserDataResult UpdateUserData(UpdateUserDataRequest request)
        {
            foreach (var entry in request.Data)
            {
                player.Data[entry.Key] = entry.Value;
            }
            Save();
            return new UpdateUserDataResult();
        }

        public GetTitleDataResult GetTitleData(GetTitleDataRequest request)
        {
            return new GetTitleDataResult
            {
                Data = TitleData
                    .Where(d => request.Keys == null || request.Keys.Contains(d.Key))
                    .ToDictionary(d => d.Key, d => d.Value)
            };
        }

        /// <summary>Keeps, per statistic, the highest value ever sent.</summary>
        public UpdatePlayerStatisticsResult UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request)
        {
            foreach (StatisticUpdate update in request.Statistics)
            {
                int kept;
                // Every statistic keeps its maximum here, while PlayFab applies the aggregation
                // method configured for each statistic.
                if (!player.Statistics.TryGetValue(update.StatisticName, out kept) || update.Value > kept)
                {
                    player.Statistics[update.StatisticName] = update.Value;
                }
            }
            Save();
            return new UpdatePlayerStatisticsResult();
        }

        public GetPlayerStatisticsResult GetPlayerStatistics(GetPlayerStatisticsRequest request)
        {
            return new GetPlayerStatisticsResult
            {
                Statistics = player.Statistics
                    .Select(s => new StatisticValue { StatisticName = s.Key, Value = s.Value })
                    .ToList()
            };
        }

        /// <summary>The players that have the statistic, highest value first.</summary>
        public GetLeaderboardResult GetLeaderboard(GetLeaderboardRequest request)
        {
            // The request's start position is not read, so the board always begins at the top,
            // while PlayFab starts it at the requested position.
            List<StandInPlayer> ranked = Players
                .Where(p => p.Statistics.ContainsKey(request.StatisticName))
                .OrderByDescending(p => p.Statistics[request.StatisticName])
                .Take(request.MaxResultsCount ?? DefaultLeaderboardSize)
                .ToList();
            return new GetLeaderboardResult
            {
                Leaderboard = ranked.Select((p, position) => new PlayerLeaderboardEntry
                {
                    Position = position,
                    StatValue = p.Statistics[request.StatisticName],
                    Profile = Profile(p, request.ProfileConstraints)
                }).ToList()
            };
        }
        #endregion

        #region Cloud script
        /// <summary>Runs one of the title's cloud script functions; an unknown one answers with result.Error.</summary>
        public ExecuteCloudScriptResult ExecuteCloudScript(ExecuteCloudScriptRequest request)
        {
            var result = new ExecuteCloudScriptResult { Logs = new List<LogStatement>() };
            JObject args = request.FunctionParameter == null ? new JObject() : JObject.FromObject(request.FunctionParameter);
            // Only this one function is known, hard-coded here, while PlayFab runs the CloudScript
            // uploaded to the title.
            switch (request.FunctionName)
            {
                case "UpdateUserInventoryItemCustomData":
                    string instanceID = (string)args["instanceID"];
                    ItemInstance item = player.Inventory.FirstOrDefault(i => i.ItemInstanceId == instanceID);
                    if (item == null)
                    {
                        result.Error = new ScriptExecutionError { Error = "CloudScriptAPIRequestError", Message = "Item instance not found: " + instanceID };
                        break;
                    }
                    item.CustomData = item.CustomData ?? new Dictionary<string, string>();
                    foreach (var entry in args["data"]?.ToObject<Dictionary<string, string>>() ?? new Dictionary<string, string>())
                    {
                        item.CustomData[entry.Key] = entry.Value;
                    }
                    Save();
                    break;

                default:
                    result.Error = new ScriptExecutionError { Error = "CloudScriptNotFound", Message = "No function named " + request.FunctionName + " was found to execute" };
                    break;
            }
            return result;
        }
        #endregion

        #region Helpers
        int Balance(string currency)
        {
            int balance;
            if (currency == null || !player.VirtualCurrency.TryGetValue(currency, out balance))
            {
                throw new StandInTitleError("Unknown virtual currency: " + currency);
            }
            return balance;
        }

        /// <summary>Adds an instance of the item, and a bundle's items and currencies.</summary>
        void Grant(CatalogItem item, List<ItemInstance> granted)
        {
            var instance = new ItemInstance
            {
                ItemId = item.ItemId,
                ItemInstanceId = NewId(),
                ItemClass = item.ItemClass,
                DisplayName = item.DisplayName,
                RemainingUses = (int?)item.Consumable?.UsageCount
            };
            player.Inventory.Add(instance);
            granted.Add(instance);
            if (item.Bundle == null)
            {
                return;
            }
            foreach (string itemId in item.Bundle.BundledItems ?? new List<string>())
            {
                CatalogItem bundled = Catalog.FirstOrDefault(i => i.ItemId == itemId);
                if (bundled == null)
                {
                    throw new StandInTitleError("Bundled item not found in the catalog: " + itemId);
                }
                Grant(bundled, granted);
            }
            foreach (var currency in item.Bundle.BundledVirtualCurrencies ?? new Dictionary<string, uint>())
            {
                int balance;
                player.VirtualCurrency.TryGetValue(currency.Key, out balance);
                player.VirtualCurrency[currency.Key] = balance + (int)currency.Value;
            }
        }

        /// <summary>The profile fields the constraints ask for (the display name when none are given).</summary>
        static PlayerProfileModel Profile(StandInPlayer p, PlayerProfileViewConstraints constraints)
        {
            PlayerProfileViewConstraints show = constraints ?? new PlayerProfileViewConstraints { ShowDisplayName = true };
            var linked = new List<LinkedPlatformAccountModel>();
            if (p.FacebookId != null)
            {
                linked.Add(new LinkedPlatformAccountModel { Platform = LoginIdentityProvider.Facebook, PlatformUserId = p.FacebookId });
            }
            // When asked for, locations are always an empty list, while PlayFab reports the
            // player's login locations.
            return new PlayerProfileModel
            {
                PlayerId = p.PlayFabId,
                DisplayName = show.ShowDisplayName ? p.DisplayName : null,
                Created = show.ShowCreated ? p.Created : (DateTime?)null,
                LastLogin = show.ShowLastLogin ? p.LastLogin : (DateTime?)null,
                Locations = show.ShowLocations ? new List<LocationModel>() : null,
                AvatarUrl = show.ShowAvatarUrl ? p.AvatarUrl : null,
                LinkedAccounts = show.ShowLinkedAccounts ? linked : null
            };
        }

        static ItemInstance Copy(ItemInstance item)
        {
            return new ItemInstance
            {
                ItemId = item.ItemId,
                ItemInstanceId = item.ItemInstanceId,
                ItemClass = item.ItemClass,
                DisplayName = item.DisplayName,
                RemainingUses = item.RemainingUses,
                CustomData = item.CustomData == null ? null : new Dictionary<string, string>(item.CustomData)
            };
        }

        static string NewId()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant();
        }

        /// <summary>Writes the players (not the seed) to the save file.</summary>
        void Save()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, SaveFileName), JsonConvert.SerializeObject(this, Formatting.Indented));
        }
        #endregion
    }
}
