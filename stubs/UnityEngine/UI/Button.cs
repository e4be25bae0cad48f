// Stand-in for Unity's UnityEngine.UI.Button: a control that raises onClick when clicked.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>A control that raises onClick when clicked.</summary>
    public class Button : Selectable, IPointerClickHandler
    {
        /// <summary>The callbacks a click calls.</summary>
        public UnityEvent onClick { get; } = new UnityEvent();

        /// <summary>A click: raises onClick unless the button is inactive, disabled or not interactable.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsInteractable())
            {
                onClick.Invoke();
            }
        }
    }
}
