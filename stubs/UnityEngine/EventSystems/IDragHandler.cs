// Stand-in for Unity's UnityEngine.EventSystems.IDragHandler: called when a pointer that went down on the element moves.
namespace UnityEngine.EventSystems
{
    /// <summary>Called when a pointer that went down on the element moves.</summary>
    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
