/*
 * Applies a no-ads purchase: CanApply reads the item's noAds flag, and Apply sets the player's
 * flag locally, then saves only the UserData section and settles with that save.
 */
using RSG;

public static class NoAdsSystem
{
    public static bool CanApply(CatalogIAPItem iapItem)
    {
        return iapItem.noAds;
    }

    public static Promise Apply(PlayerData playerData)
    {
        Promise promise = new Promise();

        playerData.userData.noAds = true;

        PlayerDataService.SetPlayerData(new System.Collections.Generic.List<string>() { "UserData" }, playerData).Then(promise.Resolve).Catch(promise.Reject);

        return promise;
    }
}
