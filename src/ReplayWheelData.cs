/*
 * Serializable per-wheel replay snapshot: spin rate, steer angle and the wheel transform's local
 * rotation.
 */
using UnityEngine;

[System.Serializable]
public class ReplayWheelData {

    public float angularVelocity;
    public float steerAngle;
    public Quaternion localRotation;

    public ReplayWheelData (float angularVelocity, float steerAngle, Quaternion localRotation) {

        this.angularVelocity = angularVelocity;
        this.steerAngle = steerAngle;
        this.localRotation = localRotation;
    }
}
