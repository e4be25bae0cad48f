/*
 * Copies customization data into the player data and saves the vehicle customization and stats
 * sections. A save failure is logged as a UnityException carrying the message, and the original
 * exception is passed on to reject the promise.
 */
using System;
using System.Collections.Generic;
using RSG;

public static class PlayerVehiclesCustomizationDataUpdateSystem
{
    public static Promise Apply(PlayerData playerData, CustomizationData customizationData)
    {
        Promise promise = new Promise();

        playerData.vehiclesData.Init(customizationData);

        PlayerDataService.SetPlayerData(new List<string>() { "VehiclesCustomizationsData", "VehiclesStatsData" }, playerData)
            .Then(() =>
            {
                promise.Resolve();
            })
            .Catch((Exception ex) =>
            {
                UnityEngine.Debug.LogException(new UnityEngine.UnityException(ex.Message));
                promise.Reject(ex);
            });

        return promise;
    }
}
