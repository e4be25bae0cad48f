using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player's statistics, by name.
/// </summary>
[Serializable]
public class Statistics
{
    public List<Statistic> statistics = new List<Statistic>();

    /// <summary>
    /// Made at 0 when missing, so it is always the same object for bindings and achievements.
    /// </summary>
    public Statistic TotalDistance
    {
        get { return GetOrAddStatistic(StatisticType.TotalDistance.ToString()); }
    }

    /// <summary>
    /// Seconds played: the saved total plus the time of this session.
    /// </summary>
    public float TotalTimeValue
    {
        get { return GetOrAddStatistic(StatisticType.TotalTime.ToString()).value + Time.time; }
    }

    /// <summary>
    /// TotalTimeValue as hh:mm:ss.
    /// </summary>
    public string TotalTimeDisplayValue
    {
        get { return MagnitudeUtility.DisplaySecs(TotalTimeValue); }
    }

    public Statistic GetStatisticByID(string id)
    {
        return statistics.FirstOrDefault(statistic => statistic.id == id);
    }

    /// <summary>
    /// Sets the value of the statistic with this name, adding the statistic when there is none.
    /// </summary>
    public void SetStatistic(Statistic statistic)
    {
        Statistic savedStatistic = GetStatisticByID(statistic.id);
        if (savedStatistic == null)
        {
            statistics.Add(statistic);
        }
        else
        {
            savedStatistic.SetValue(statistic.value);
        }
    }

    Statistic GetOrAddStatistic(string id)
    {
        Statistic statistic = GetStatisticByID(id);
        if (statistic == null)
        {
            statistic = new Statistic(id, 0);
            statistics.Add(statistic);
        }
        return statistic;
    }
}
