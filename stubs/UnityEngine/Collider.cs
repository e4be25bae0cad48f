// Stand-in for Unity's UnityEngine.Collider: a collision shape; here only its switches (no physics runs).
namespace UnityEngine
{
    /// <summary>A collision shape. Nothing detects contacts: the host and tests send the trigger and collision messages.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
}
