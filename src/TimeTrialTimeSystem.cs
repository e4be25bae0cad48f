/*
 * Advances the current lap time each frame by the frame duration scaled by MILLIS_PER_SEC.
 */
using UnityEngine;

public class TimeTrialTimeSystem : MonoBehaviour
{
    private float initialTime;

    public TimeTrialTimeSystem()
    {

    }
  
    public static void Apply(TimeTrialData timeTrialData)
    {
        timeTrialData.IncreaseCurrentLapTime(Time.deltaTime * MagnitudeUtility.MILLIS_PER_SEC);
    }
}
