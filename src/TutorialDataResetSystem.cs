/*
 * Wipes a player's tutorial-era progress: the saved player data, any positive currency balances
 * and every owned vehicle. Each service call raises count, and each success lowers it through
 * Resolve, so the shared promise resolves once all calls have succeeded; any failure rejects it.
 * Local state is cleared as soon as the calls are issued, without waiting for them.
 */
using System.Collections.Generic;
using System.Linq;

using RSG;

public static class TutorialDataResetSystem {

    public static Promise promise;
    public static int count;

    /// <summary>
    /// Applies only while the initial tutorial is still incomplete.
    /// </summary>
    public static bool CanApply (AchievementsStateData achievementsStateData) { return !achievementsStateData.IsInitialTutorialComplete; }

    public static Promise Apply (Player player, TutorialData tutorialData) {

        // The promise and the counter are static, so overlapping Apply calls share them. The
        // counter starts again at zero, so a reset whose calls failed leaves nothing behind.
        promise = new Promise();
        count = 0;

        ResetPlayerData(player.data);
        ResetCurrencies(player);
        ResetInventory(player);
        return promise;
    }

    /// <summary>
    /// Resets achievements, vehicle data and the session count locally, then saves achievements,
    /// vehicle customizations, vehicle stats and user data in one call.
    /// </summary>
    public static void ResetPlayerData (PlayerData playerData) {

        count++;

        playerData.achievementsStateData.Reset();
        playerData.vehiclesData.customizationsData = new PlayerVehiclesCustomizationData();
        playerData.vehiclesData.statsData = new PlayerVehiclesCustomizationData();
        playerData.vehiclesData = new PlayerVehiclesData();
            
        playerData.userData.totalSessions = 0;
        Promise resetPromise = PlayerDataService.SetPlayerData(new List<string> {

            nameof(AchievementsStateData),
            "VehiclesCustomizationsData",
            "VehiclesStatsData",
            PlayerData.UserDataKey
        }, playerData);

        resetPromise.Then(Resolve).Catch(promise.Reject);
    }

    public static void ResetCurrencies (Player player) {

        // Only positive balances are subtracted, so a zero balance adds no call to wait for.
        if (player.currencies.coins.value > 0) {

            count++;
          	
            CurrencyService.SubstractCurrency(CurrencyCode.CO, player.currencies.coins.value)
                .Then(c => Resolve()).Catch(promise.Reject);

            player.currencies.coins.SetValue(0);
        }

        if (player.currencies.wrenches.value > 0) {

            count++;
          	
            CurrencyService.SubstractCurrency(CurrencyCode.WR, player.currencies.wrenches.value)
                .Then(c => Resolve()).Catch(promise.Reject);

            player.currencies.wrenches.SetValue(0);
        }

        if (player.currencies.xp.value > 0) {

            count++;
          	
            CurrencyService.SubstractCurrency(CurrencyCode.XP, player.currencies.xp.value)
                .Then(c => Resolve()).Catch(promise.Reject);

            player.currencies.xp.SetValue(0);
        }
    }

    public static void ResetInventory (Player player) {

        if (!player.inventory.vehicles.Any()) { return; }

        // Each vehicle is consumed one unit by its instance ID. For example, two vehicles plus a
        // coin balance and the player-data save give a count of 1 + 1 + 2 = 4, so the promise
        // resolves after the fourth success.
        player.inventory.vehicles.ForEach(vehicle => {

            count++;

            InventoryService.ConsumeItem(vehicle.instanceID, 1).Then(Resolve).Catch(promise.Reject);
        });

        player.inventory.vehicles.Clear();
    }

    public static void Resolve () {

        count--;

        if (count <= 0) { promise.Resolve(); }
    }
}
