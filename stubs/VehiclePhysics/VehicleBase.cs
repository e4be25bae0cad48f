// Stand-in for Vehicle Physics' VehiclePhysics.VehicleBase: a simulated vehicle and its wheels' state.
using UnityEngine;

namespace VehiclePhysics
{
    /// <summary>
    /// A simulated vehicle: plain data here, nothing drives it. It has one wheel state per
    /// <see cref="VPWheelCollider"/> under it, in the same order.
    /// </summary>
    public abstract class VehicleBase : MonoBehaviour
    {
        WheelState[] wheelStates;

        /// <summary>The state of each wheel, made on first read from the wheel colliders under the vehicle.</summary>
        public WheelState[] wheelState
        {
            get
            {
                if (wheelStates == null)
                {
                    wheelStates = new WheelState[GetComponentsInChildren<VPWheelCollider>(true).Length];
                    for (int i = 0; i < wheelStates.Length; i++)
                        wheelStates[i] = new WheelState();
                }

                return wheelStates;
            }
        }

        /// <summary>The state of one wheel.</summary>
        public class WheelState
        {
            /// <summary>Spin, in rad/s.</summary>
            public float angularVelocity;
            /// <summary>Steering, in degrees.</summary>
            public float steerAngle;
            public float driveTorque;
            public float brakeTorque;
            /// <summary>Velocity at the contact point, in the wheel's frame.</summary>
            public Vector2 localWheelVelocity;
            public Vector3 wheelVelocity;
        }
    }
}
