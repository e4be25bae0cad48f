// Stand-in for Unity's UnityEngine.EventSystems.IEndDragHandler: called when a drag from the element ends.
namespace UnityEngine.EventSystems
{
    /// <summary>Called when a drag from the element ends.</summary>
    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
