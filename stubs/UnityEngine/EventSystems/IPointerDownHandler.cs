// Stand-in for Unity's UnityEngine.EventSystems.IPointerDownHandler: called when a pointer goes down on the element.
namespace UnityEngine.EventSystems
{
    /// <summary>Called when a pointer goes down on the element.</summary>
    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
