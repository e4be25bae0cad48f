// Stand-in for Unity's UnityEngine.EventSystems.IPointerClickHandler: called when a pointer goes down and up on the element.
namespace UnityEngine.EventSystems
{
    /// <summary>Called when a pointer goes down and up on the element.</summary>
    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
