// Stand-in for Vehicle Physics' VehiclePhysics.VPWheelCollider: one wheel of the car.
using UnityEngine;

namespace VehiclePhysics
{
    /// <summary>One wheel of the car: plain data here.</summary>
    public class VPWheelCollider : MonoBehaviour
    {
        /// <summary>The visible wheel model.</summary>
        public Transform wheelTransform;

        /// <summary>Spin, in rad/s.</summary>
        public float angularVelocity;

        /// <summary>Steering, in degrees.</summary>
        public float steerAngle;
    }
}
