// Stand-in for Vehicle Physics' VehiclePhysics.GroundMaterial: how one kind of ground acts on the wheels.
using System;

namespace VehiclePhysics
{
    /// <summary>How one kind of ground acts on the wheels (grip, drag, marks); the game only swaps them.</summary>
    [Serializable]
    public class GroundMaterial
    {
    }
}
