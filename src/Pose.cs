using System;
using UnityEngine;

/// <summary>
/// A position and a rotation given as Euler angles.
/// </summary>
[Serializable]
public class Pose
{
    public Vector3 position;
    public Vector3 rotation;

    public Pose(Vector3 position, Vector3 rotation)
    {
        this.position = position;
        this.rotation = rotation;
    }
}
