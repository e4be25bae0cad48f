/*
 * Accumulates distance travelled by adding, on each call, the straight-line gap between the
 * transform's current position and the last recorded one.
 */
using UnityEngine;

public class TotalDistanceCountSystem 
{
    public TotalDistanceCountSystem()
    {

    }
    public static Vector3 lastPosition = Vector3.zero;
    public static void Apply(Statistic totalDistance,Transform transform)
    {
        // Vector3.zero means there is no sample yet, so the first call only records a position; a
        // sample exactly at the origin is treated the same way.
        if (lastPosition != Vector3.zero)
        {
            totalDistance.IncreaseValue(Vector3.Distance(transform.position, lastPosition));
        }
        lastPosition = transform.position;
    }   
}
