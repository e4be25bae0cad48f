// Stand-in for Unity's UnityEngine.EventSystems.IPointerUpHandler: called when a pointer that went down on the element comes up.
namespace UnityEngine.EventSystems
{
    /// <summary>Called when a pointer that went down on the element comes up.</summary>
    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
