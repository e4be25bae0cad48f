/// <summary>
/// Queues a TaskSystem task that, when it runs, sends the player's current total-distance statistic
/// to StatisticService and logs any failure as a warning.
/// </summary>
public static class PlayerTotalDistanceUpdateSystem {

    public static void Apply (Player player) {

        MonoBehaviourSingleton<TaskSystem>.Instance.Run(
            new Task("PlayerTotalDistanceUpdateSystem", TaskType.OnApplicationQuit, delegate {
            
                Statistic totalDistance = player.statistics.TotalDistance;

                StatisticService.UpdateStatistic(totalDistance).Catch(UnityEngine.Debug.LogWarning);
            }));
    }
}
