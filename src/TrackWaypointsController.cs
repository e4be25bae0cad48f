using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds a track's waypoints in driving order. Each waypoint's forward points along the track, which
/// the wrong-way check compares with the car's heading; the rivals drive from one to the next.
/// </summary>
public class TrackWaypointsController : BaseMonoBehaviour
{
    #region Fields

    /// <summary>
    /// Waypoints in driving order.
    /// </summary>
    public List<Transform> waypoints;

    #endregion

    #region Properties

    /// <summary>
    /// True when the track has at least one waypoint.
    /// </summary>
    public bool HasAny => waypoints.Any();

    #endregion

    #region Methods

    /// <summary>
    /// GetNearestWaypoint method.
    /// Returns the waypoint closest to the target; the list must not be empty.
    /// </summary>
    public Transform GetNearestWaypoint(Transform target)
    {
        return waypoints.OrderBy(waypoint => Vector3.Distance(waypoint.position, target.position)).First();
    }

    #endregion
}
