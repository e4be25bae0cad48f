// Stand-in for Unity's UnityEngine.WheelCollider: the engine's own wheel shape, switched off by the vehicle code.
namespace UnityEngine
{
    /// <summary>The engine's own wheel shape.</summary>
    public class WheelCollider : Collider
    {
    }
}
