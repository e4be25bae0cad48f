/*
 * Flags wrong-way driving when the vehicle's forward points more than 90 degrees away from the
 * nearest waypoint's forward, because that makes their dot product negative. A perpendicular
 * heading gives 0 and is not flagged.
 */
using UnityEngine;

public static class WrongWaySystem
{
    public static bool CanApply(TrackController trackController)
    {
        // Apply needs at least one waypoint to find a nearest one.
        return trackController.waypointsController.HasAny;
    }

    public static void Apply(TrackController trackController,Transform vehicle, Play play)
    {
        Transform nearestWaypoint = trackController.waypointsController.GetNearestWaypoint(vehicle);
        play.isWrongWay = Vector3.Dot(vehicle.forward, nearestWaypoint.forward) < 0;
    }
}
