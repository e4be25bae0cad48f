/*
 * RivalData pairs a rival id with a total time. TimeTrialData keeps one time slot per lap and a
 * zero-based current lap index. Init must run first, because until then lapTimes is null and every
 * property and method that reads it throws.
 */
using System;
using System.Linq;

[Serializable]
public class RivalData
{
    public string id;
    public float totalTime;

    public RivalData(string id, float totalTime)
    {
        this.id = id;
        this.totalTime = totalTime;
    }
}

[Serializable]
public class TimeTrialData
{
    public float[] lapTimes;
    public int totalLaps;
    public int currentLap;

    /// <summary>
    /// Sums every slot, so laps not yet driven add their initial 0.
    /// </summary>
    public float TotalTime
    {
        get
        {
            float totalTime = 0;
            lapTimes.ToList().ForEach((float time)=>
            {
                totalTime += time;
            });
            return totalTime;
        }
    }

    /// <summary>
    /// currentLap is zero-based: with 3 laps this is true once currentLap reaches 2.
    /// </summary>
    public bool IsLastLap
    {
        get
        {
            return (currentLap >= (totalLaps - 1));
        }
    }

    /// <summary>
    /// currentLap must lie between 0 and totalLaps - 1, otherwise IndexOutOfRangeException is
    /// thrown.
    /// </summary>
    public float CurrentLapTime
    {
        get
        {
            return lapTimes[currentLap];
        }
        set
        {
            lapTimes[currentLap] = value;
        }
    }

    public float CurrentLapSecs
    {
        get
        {
            return MagnitudeUtility.SecsFromMillis(CurrentLapTime);
        }
    }

    /// <summary>
    /// Allocates one zeroed time slot per lap and restarts at lap 0.
    /// </summary>
    public void Init(TrackData trackData)
    {
        totalLaps = trackData.laps;
        lapTimes = new float[trackData.laps];
        currentLap = 0;
    }

    public void IncreaseCurrentLapTime(float amount)
    {
        lapTimes[currentLap] += amount;
    }
}
