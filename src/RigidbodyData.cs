/*
 * Serializable pair of a rigidbody's linear and angular velocity, stored in each replay vehicle
 * snapshot.
 */
using UnityEngine;

[System.Serializable]
public class RigidbodyData {

    public Vector3 velocity;
    public Vector3 angularVelocity;

    public RigidbodyData (Vector3 velocity, Vector3 angularVelocity) {

        this.velocity = velocity;
        this.angularVelocity = angularVelocity;
    }
}
