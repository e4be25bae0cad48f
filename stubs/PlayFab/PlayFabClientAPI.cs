// Stand-in for PlayFab's PlayFab.PlayFabClientAPI: client calls answered at once by StandInTitle.
using System;
using PlayFab.ClientModels;

namespace PlayFab
{
    /// <summary>The game server's client calls; PLAYFAB_OFFLINE=1 makes every call fail.</summary>
    public static class PlayFabClientAPI
    {
        #region Constants
        const string OfflineMessage = "Cannot reach the game server";
        const string NotLoggedInMessage = "Must be logged in to call this method (not logged in)";
        #endregion

        #region Public methods
        /// <summary>Signs in by custom id (CreateAccount makes the player); the player becomes the current one.</summary>
        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.LoginWithCustomID(request), resultCallback, errorCallback, false);
        }

        /// <summary>The current player's profile, the fields the constraints ask for.</summary>
        public static void GetPlayerProfile(GetPlayerProfileRequest request, Action<GetPlayerProfileResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.GetPlayerProfile(request), resultCallback, errorCallback);
        }

        /// <summary>Sets the display name.</summary>
        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.UpdateUserTitleDisplayName(request), resultCallback, errorCallback);
        }

        /// <summary>Sets the avatar URL.</summary>
        public static void UpdateAvatarUrl(UpdateAvatarUrlRequest request, Action<EmptyResponse> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.UpdateAvatarUrl(request), resultCallback, errorCallback);
        }

        /// <summary>Links the Facebook account of the access token.</summary>
        public static void LinkFacebookAccount(LinkFacebookAccountRequest request, Action<LinkFacebookAccountResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.LinkFacebookAccount(request), resultCallback, errorCallback);
        }

        /// <summary>Unlinks the Facebook account.</summary>
        public static void UnlinkFacebookAccount(UnlinkFacebookAccountRequest request, Action<UnlinkFacebookAccountResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.UnlinkFacebookAccount(request), resultCallback, errorCallback);
        }

        /// <summary>Adds to a balance; answers the new balance.</summary>
        public static void AddUserVirtualCurrency(AddUserVirtualCurrencyRequest request, Action<ModifyUserVirtualCurrencyResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.AddUserVirtualCurrency(request), resultCallback, errorCallback);
        }

        /// <summary>Takes from a balance (fails when short); answers the new balance.</summary>
        public static void SubtractUserVirtualCurrency(SubtractUserVirtualCurrencyRequest request, Action<ModifyUserVirtualCurrencyResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.SubtractUserVirtualCurrency(request), resultCallback, errorCallback);
        }

        /// <summary>The player's items and balances.</summary>
        public static void GetUserInventory(GetUserInventoryRequest request, Action<GetUserInventoryResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.GetUserInventory(request), resultCallback, errorCallback);
        }

        /// <summary>Buys a catalog item at its price (fails when the price is wrong or the balance short).</summary>
        public static void PurchaseItem(PurchaseItemRequest request, Action<PurchaseItemResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.PurchaseItem(request), resultCallback, errorCallback);
        }

        /// <summary>Uses up uses of an item; the item goes at 0.</summary>
        public static void ConsumeItem(ConsumeItemRequest request, Action<ConsumeItemResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.ConsumeItem(request), resultCallback, errorCallback);
        }

        /// <summary>The catalog.</summary>
        public static void GetCatalogItems(GetCatalogItemsRequest request, Action<GetCatalogItemsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.GetCatalogItems(request), resultCallback, errorCallback);
        }

        /// <summary>Reads the player's data.</summary>
        public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.GetUserData(request), resultCallback, errorCallback);
        }

        /// <summary>Writes the player's data.</summary>
        public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.UpdateUserData(request), resultCallback, errorCallback);
        }

        /// <summary>Reads the title's data (only the keys asked).</summary>
        public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.GetTitleData(request), resultCallback, errorCallback);
        }

        /// <summary>Sends statistic values; the title keeps each one's highest.</summary>
        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.UpdatePlayerStatistics(request), resultCallback, errorCallback);
        }

        /// <summary>Reads the player's statistics.</summary>
        public static void GetPlayerStatistics(GetPlayerStatisticsRequest request, Action<GetPlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.GetPlayerStatistics(request), resultCallback, errorCallback);
        }

        /// <summary>The top of a statistic's leaderboard, highest first.</summary>
        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.GetLeaderboard(request), resultCallback, errorCallback);
        }

        /// <summary>Runs a cloud script function; an unknown one answers with result.Error.</summary>
        public static void ExecuteCloudScript(ExecuteCloudScriptRequest request, Action<ExecuteCloudScriptResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Call(title => title.ExecuteCloudScript(request), resultCallback, errorCallback);
        }
        #endregion

        #region Non public methods
        /// <summary>Answers a call from the title, or with an error when offline, not logged in or refused.</summary>
        static void Call<TResult>(Func<StandInTitle, TResult> handle, Action<TResult> resultCallback, Action<PlayFabError> errorCallback, bool needsLogin = true)
        {
            TResult result = default(TResult);
            string error = null;
            if (Environment.GetEnvironmentVariable("PLAYFAB_OFFLINE") == "1")
            {
                error = OfflineMessage;
            }
            else if (needsLogin && !StandInTitle.Current.IsLoggedIn)
            {
                error = NotLoggedInMessage;
            }
            else
            {
                try
                {
                    result = handle(StandInTitle.Current);
                }
                catch (StandInTitleError e)
                {
                    error = e.Message;
                }
            }

            if (error != null)
            {
                errorCallback?.Invoke(new PlayFabError { ErrorMessage = error });
            }
            else
            {
                resultCallback?.Invoke(result);
            }
        }
        #endregion
    }
}
