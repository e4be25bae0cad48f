/*
 * Queues a TaskSystem task that rebuilds the vehicles data from the given customization data and
 * then saves four player-data sections. The returned promise resolves or rejects with that save,
 * so it stays pending until the task has run.
 */
using System.Collections.Generic;

using RSG;

public static class PlayerDataUpdateSystem {

    public static Promise Apply (PlayerData playerData, CustomizationData customizationData) {

        Promise promise = new Promise();
        MonoBehaviourSingleton<TaskSystem>.Instance.Run(new Task("PlayerDataUpdateSystem", TaskType.OnApplicationQuit, delegate {
        
            playerData.vehiclesData.Init(customizationData);
            PlayerDataService.SetPlayerData(new List<string> {
        
                PlayerData.StateDataKey,
                "VehiclesCustomizationsData",
                "VehiclesStatsData",
                nameof(AchievementsStateData)
            }, playerData).Then(promise.Resolve).Catch(promise.Reject);
        }));

        return promise;
    }
}
