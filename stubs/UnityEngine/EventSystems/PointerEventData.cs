// Stand-in for Unity's UnityEngine.EventSystems.PointerEventData: where a pointer (finger or mouse) is and where it went down.
namespace UnityEngine.EventSystems
{
    /// <summary>A pointer (finger or mouse) event: where the pointer is and where it went down, in screen pixels.</summary>
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public Vector2 position { get; set; }

        public Vector2 pressPosition { get; set; }
    }
}
