// Stand-in for Unity's UnityEngine.Collision: what a collision message tells about the other body.
namespace UnityEngine
{
    /// <summary>What a collision message tells about the other body (no physics raises one here).</summary>
    public class Collision
    {
        Collider collider { get; }

        public GameObject gameObject => collider.gameObject;

        public Transform transform => collider.transform;
    }
}
