/*
 * Turns mouse or primary touch input into tap, drag and end-drag events raised as static events,
 * ignoring presses that land on UI graphics. Update does nothing until Init creates the
 * PointerEventData. A press outside UI records its position and raises TapEvent; while held
 * outside UI, each frame raises DragEvent with the offset from that origin; release raises
 * EndDragEvent. The origin moves when a drag reverses on an axis, so offsets count from the
 * turning point.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TouchPanelController : BaseMonoBehaviour
{
    [SerializeField]
    private EventSystem eventSystem;
    [SerializeField]
    private GraphicRaycaster graphicRaycaster;

    /// <summary>
    /// Previous frame's drag sample, compared in CheckDirectionChange to detect reversals.
    /// </summary>
    private TouchData lastDragTouchData;
    private bool isPressed;
    /// <summary>
    /// Origin that drag offsets are measured from; set on press and shifted on reversal.
    /// </summary>
    private Vector2 initialPosition;
    private PointerEventData pointerEventData;

    private void Update()
    {
        if (pointerEventData == null)
        {
            return;
        }

        if (IsValidTouch(Input.GetMouseButtonDown(0)) && !isPressed)
        {
            isPressed = true;
            initialPosition = Input.mousePosition;
            OnTapEvent();
        }

        // Release ends the drag even over UI, since no raycast check is made here.
        if (Input.GetMouseButtonUp(0) && isPressed)
        {
            isPressed = false;
            OnEndDrag();
        }

        // Drag events pause while the pointer is over UI, but the press stays tracked.
        if (IsValidTouch() && isPressed)
        {
            OnDrag();
        }
    }

    public void OnDrag()
    {
        Vector2 moviment = (Vector2)Input.mousePosition - initialPosition;
        TouchData touchData = new TouchData(moviment);

        CheckDirectionChange((Vector2)Input.mousePosition, touchData);

        lastDragTouchData = touchData;
        DragEvent(touchData);
    }

    public void OnEndDrag()
    {
        Vector2 moviment = (Vector2)Input.mousePosition - initialPosition;
        TouchData touchData = new TouchData(moviment);

        EndDragEvent(touchData);
    }

    public void OnTapEvent()
    {
        // Unlike the drag events, a tap carries the absolute pointer position rather than an
        // offset.
        TouchData touchData = new TouchData(Input.mousePosition);

        TapEvent(touchData);
    }

    public override void Init()
    {
        pointerEventData = new PointerEventData(eventSystem);
    }

    /// <summary>
    /// Checks the direction change and ajust the base mouse position;
    /// </summary>
    /// <param name="mousePosition">Mouse position.</param>
    /// <param name="touchData">Touch data.</param>
    private void CheckDirectionChange(Vector2 mousePosition, TouchData touchData)
    {
        // The first drag sample has nothing to compare against.
        if (lastDragTouchData == null)
        {
            return;
        }

        //CheckHorizontaChange
        if (Mathf.Abs(touchData.value.x) < Mathf.Abs(lastDragTouchData.value.x))
        {
            // With origin x at 100 and a previous offset of +50, a pointer at 140 gives +40, which
            // is smaller, so origin x becomes 140 and later offsets count from there.
            initialPosition = new Vector2(mousePosition.x, initialPosition.y);
        }

        //CheckVerticalChange
        if (Mathf.Abs(touchData.value.y) < Mathf.Abs(lastDragTouchData.value.y))
        {
            initialPosition = new Vector2(initialPosition.x, mousePosition.y);
        }
    }

    private bool IsValidTouch(bool touch = true)
    {
        var results = new List<RaycastResult>();

        pointerEventData.position = Input.mousePosition;
        graphicRaycaster.Raycast(pointerEventData, results);

        // Layer 5 is Unity's default UI layer; any hit on it rejects the touch, and passing false
        // always rejects.
        return touch && !results.Any(result => result.gameObject.layer == 5);
    }

    public delegate void DragEventHandler(TouchData touchData);

    /// <summary>
    /// Empty default handlers let the event be raised with no subscribers; being static, all
    /// instances share one subscriber list.
    /// </summary>
    public static event DragEventHandler DragEvent = delegate { };

    public delegate void EndDragEventHandler(TouchData touchData);

    public static event EndDragEventHandler EndDragEvent = delegate { };

    public delegate void TapEventHandler(TouchData touchData);

    public static event TapEventHandler TapEvent = delegate { };
}
