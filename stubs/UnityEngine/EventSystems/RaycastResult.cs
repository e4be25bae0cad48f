// Stand-in for Unity's UnityEngine.EventSystems.RaycastResult: one UI element found under a pointer.
namespace UnityEngine.EventSystems
{
    /// <summary>One UI element found under a pointer.</summary>
    public struct RaycastResult
    {
        public GameObject gameObject { get; }
    }
}
