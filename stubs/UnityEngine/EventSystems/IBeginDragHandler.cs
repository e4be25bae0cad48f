// Stand-in for Unity's UnityEngine.EventSystems.IBeginDragHandler: called when a drag starts on the element.
namespace UnityEngine.EventSystems
{
    /// <summary>Called when a drag starts on the element.</summary>
    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }
}
