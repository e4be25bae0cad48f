/*
 * Queues a TaskSystem task that sends the player's total time as a TotalTime statistic and logs
 * failures as exceptions.
 */
using UnityEngine;

public static class PlayerTotalTimeUpdateSystem {

    public static void Apply (Player player) {

        MonoBehaviourSingleton<TaskSystem>.Instance.Run(new Task("PlayerTotalTimeUpdateSystem", TaskType.OnApplicationQuit, delegate {

            // The statistic is built when the task runs, so it carries the value current at that
            // moment.
            Statistic totalTime = new Statistic(StatisticType.TotalTime.ToString(), 0f);
            totalTime.SetValue(player.statistics.TotalTimeValue);
                
            StatisticService.UpdateStatistic(totalTime).Catch(ex => { 
        
                Debug.LogException(new UnityException(ex.Message)); 
            });
        }));
    }
}
