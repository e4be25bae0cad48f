using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen steering wheel. A horizontal drag turns it: value goes from -1 (full left) to 1
/// (full right) and the wheel image turns with it. Releasing lets it go back straight.
/// </summary>
public class SteeringWheelController : BaseMonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    [SerializeField]
    private RectTransform wheel;

    /// <summary>
    /// Horizontal drag, in pixels, that turns the wheel fully.
    /// </summary>
    [SerializeField]
    private float dragDistance = 150f;

    /// <summary>
    /// Wheel image rotation, in degrees, at a full turn.
    /// </summary>
    [SerializeField]
    private float maxAngle = 90f;

    public float value { get; private set; }

    public void OnPointerDown(PointerEventData eventData)
    {
        SetValue(0f);
    }

    public void OnDrag(PointerEventData eventData)
    {
        SetValue((eventData.position.x - eventData.pressPosition.x) / dragDistance);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        SetValue(0f);
    }

    private void SetValue(float newValue)
    {
        value = Mathf.Clamp(newValue, -1f, 1f);

        // Turning right is clockwise, which is a negative angle around z.
        wheel.localRotation = Quaternion.Euler(0f, 0f, -value * maxAngle);
    }
}
