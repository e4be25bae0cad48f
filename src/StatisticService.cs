using System;
using System.Collections.Generic;
using RSG;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// Player statistics on the game server. The server keeps each statistic's highest value and
/// ranks the highest first, so a time-trial statistic (its name holds the TimeTrial mode) goes
/// to the server negated: the best, shortest time is kept and ranked first.
/// </summary>
public static class StatisticService
{
    public static Promise<Statistics> GetStatistics()
    {
        var promise = new Promise<Statistics>();

        var request = new GetPlayerStatisticsRequest();

        PlayFabClientAPI.GetPlayerStatistics(request,
            result =>
            {
                try
                {
                    Statistics statistics = new Statistics();
                    result.Statistics.ForEach(value =>
                        statistics.SetStatistic(new Statistic(value.StatisticName, StatisticValueFromPlayFabStatisticValue(value.StatisticName, value.Value))));
                    promise.Resolve(statistics);
                }
                catch (Exception e)
                {
                    promise.Reject(e);
                }
            },
            error =>
            {
                promise.Reject(new Exception(error.ErrorMessage));
            });

        return promise;
    }

    public static Promise UpdateStatistic(Statistic statistic)
    {
        var promise = new Promise();

        var request = new UpdatePlayerStatisticsRequest
        {
            Statistics = new List<StatisticUpdate>
            {
                new StatisticUpdate
                {
                    StatisticName = statistic.id,
                    Value = StatisticValueToPlayFabStatisticValue(statistic.id, statistic.value)
                }
            }
        };

        PlayFabClientAPI.UpdatePlayerStatistics(request,
            result =>
            {
                promise.Resolve();
            },
            error =>
            {
                promise.Reject(new Exception(error.ErrorMessage));
            });

        return promise;
    }

    /// <summary>
    /// The game's value, rounded to a whole number, as the server keeps it.
    /// </summary>
    public static int StatisticValueToPlayFabStatisticValue(string statisticName, float value)
    {
        int roundedValue = (int)Math.Round(value);
        return IsTimeTrialStatistic(statisticName) ? -roundedValue : roundedValue;
    }

    public static int StatisticValueFromPlayFabStatisticValue(string statisticName, int value)
    {
        return IsTimeTrialStatistic(statisticName) ? -value : value;
    }

    static bool IsTimeTrialStatistic(string statisticName)
    {
        return statisticName.Contains(ModeID.TimeTrial.ToString());
    }
}
