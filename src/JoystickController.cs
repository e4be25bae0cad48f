using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen joystick. Dragging from the press point moves the handle, and the offset over the
/// radius gives both axes in -1..1. Releasing centres it again.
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

    public float xAxis { get; private set; }

    public float yAxis { get; private set; }

    public override void Init()
    {
        base.Init();

        SetAxes(Vector2.zero);
    }

    public override void Show()
    {
        base.Show();

        SetAxes(Vector2.zero);
    }

    public override void Hide()
    {
        base.Hide();

        SetAxes(Vector2.zero);
    }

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
        xAxis = Mathf.Clamp(offset.x / radius, -1f, 1f);
        yAxis = Mathf.Clamp(offset.y / radius, -1f, 1f);

        handle.anchoredPosition = new Vector2(xAxis * radius, yAxis * radius);
    }
}
