using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen hold button for driving input: inputValue is 1 while the button is pressed and 0
/// otherwise. The input panels read it every physics step.
/// </summary>
public class ButtonController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public float inputValue;

    public void OnPointerDown(PointerEventData eventData)
    {
        inputValue = 1f;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        inputValue = 0f;
    }
}
