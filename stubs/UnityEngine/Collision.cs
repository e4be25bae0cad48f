// Stand-in for Unity's UnityEngine.Collision: what a collision message tells about the other body.
namespace UnityEngine
{
    /// <summary>What a collision message tells about the other body.</summary>
    public class Collision
    {
        /// <summary>Stand-in constructor: a contact with the given collider (the host and tests raise collisions).</summary>
        public Collision(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; }

        public GameObject gameObject => collider.gameObject;

        public Transform transform => collider.transform;
    }
}
