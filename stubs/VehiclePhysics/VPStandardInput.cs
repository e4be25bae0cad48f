// Stand-in for Vehicle Physics' VehiclePhysics.VPStandardInput: the car's driving input.
using UnityEngine;

namespace VehiclePhysics
{
    /// <summary>The car's driving input, as the game feeds it from its own controls.</summary>
    public class VPStandardInput : MonoBehaviour
    {
        /// <summary>-1 (left) to 1 (right).</summary>
        public float externalSteer;
        /// <summary>0 to 1.</summary>
        public float externalThrottle;
        /// <summary>0 to 1.</summary>
        public float externalBrake;
        /// <summary>0 to 1.</summary>
        public float externalHandbrake;
    }
}
