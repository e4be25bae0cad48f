// Stand-in for Vehicle Physics' VehiclePhysics.VPGroundParticleEmitter: emits dust and smoke from the wheels.
using UnityEngine;

namespace VehiclePhysics
{
    /// <summary>Emits dust and smoke from the wheels; nothing drives here, so it emits nothing.</summary>
    public class VPGroundParticleEmitter : MonoBehaviour
    {
    }
}
