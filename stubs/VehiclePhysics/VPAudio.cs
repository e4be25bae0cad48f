// Stand-in for Vehicle Physics' VehiclePhysics.VPAudio: the car's engine and tyre sounds.
using UnityEngine;

namespace VehiclePhysics
{
    /// <summary>The car's engine and tyre sounds; here only switched on and off.</summary>
    public class VPAudio : MonoBehaviour
    {
    }
}
