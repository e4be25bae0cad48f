using System;
using UnityEngine;

/// <summary>
/// Per-race state: checkpoint progress, lap timing, turbo and a wrong-way flag, with starting
/// values read from Config's rulesData.
/// </summary>
[Serializable]
public class CheckpointsData
{
    public int totalCheckpoints;
    public int totalLaps;
    public float remainingTime;

    /// <summary>
    /// Resets the checkpoint count and converts the configured initial seconds to milliseconds, but
    /// leaves totalLaps untouched.
    /// </summary>
    public void Init()
    {
        totalCheckpoints = 0;
        remainingTime = MagnitudeUtility.SecsToMillis(SingletonScriptableObject<Config>.Instance.rulesData.checkpointsInitialSecs);
    }

    public void IncreaseTotalCheckpoints(int amount = 1)
    {
        totalCheckpoints += amount;
    }

    /// <summary>
    /// Clamps at zero, so removing more time than remains leaves exactly 0.
    /// </summary>
    public void DecreaseRemainingTime(float amount)
    {
        remainingTime -= amount;
        if(remainingTime < 0)
        {
            remainingTime = 0;
        }
    }

    /// <summary>
    /// No upper bound is applied.
    /// </summary>
    public void IncreaseRemainingTime(float amount)
    {
        remainingTime += amount;
    }
}

[Serializable]
public class Play
{
    public bool isWrongWay;
    public TimeTrialData timeTrialData = new TimeTrialData();
    public CheckpointsData checkpointsData = new CheckpointsData();
    public Stat turbo = new Stat(StatID.Turbo.ToString());

    public void Init()
    {
        // Starts turbo at the configured maximum.
        turbo.SetInitialValue(SingletonScriptableObject<Config>.Instance.rulesData.turboMaxValue);
        isWrongWay = false;
    }
}
