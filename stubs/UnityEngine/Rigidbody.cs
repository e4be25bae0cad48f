// Stand-in for Unity's UnityEngine.Rigidbody: the physics body's state, kept as plain data (nothing moves it).
namespace UnityEngine
{
    /// <summary>The physics body's state. Plain data: no simulation changes it.</summary>
    public class Rigidbody : Component
    {
        /// <summary>Linear velocity in world space (m/s).</summary>
        public Vector3 velocity { get; set; }

        /// <summary>Angular velocity in world space (rad/s).</summary>
        public Vector3 angularVelocity { get; set; }
    }
}
