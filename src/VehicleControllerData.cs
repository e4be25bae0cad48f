using System;
using UnityEngine;

/// <summary>
/// A vehicle's identity and what its states read each physics step: speed in km/h, the angle
/// between heading and travel, whether it reverses, and its position.
/// </summary>
[Serializable]
public class VehicleControllerData
{
    public VehicleID id;
    public float speed;
    public float angle;
    public bool inReverse;
    public Vector3 currentPosition;
}
