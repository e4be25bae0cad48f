using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen joystick. Dragging from the press point moves the handle, and the vertical offset
/// over the radius gives yAxis in -1..1. Releasing centres it again.
/// </summary>
public class JoystickController : BaseMonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    [SerializeField]
    private RectTransform handle;

    /// <summary>
    /// Drag distance, in pixels, that gives a full axis value.
    /// </summary>
    [SerializeField]
    private float radius = 100f;

    public float yAxis { get; private set; }

    public void OnPointerDown(PointerEventData eventData)
    {
        SetAxes(eventData.position - eventData.pressPosition);
    }

    public void OnDrag(PointerEventData eventData)
    {
        SetAxes(eventData.position - eventData.pressPosition);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        SetAxes(Vector2.zero);
    }

    private void SetAxes(Vector2 offset)
    {
        Vector2 axes = new Vector2(Mathf.Clamp(offset.x / radius, -1f, 1f), Mathf.Clamp(offset.y / radius, -1f, 1f));
        yAxis = axes.y;

        handle.anchoredPosition = axes * radius;
    }
}
