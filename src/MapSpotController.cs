/*
 * A map spot whose two UI rings spin in opposite directions. It raises static events when
 * something on layer 8 enters or leaves.
 */
using UnityEngine;

public class MapSpotController : BaseMonoBehaviour
{
    public static event OnPlayerTriggerEnterEventHandler PlayerTriggerEnterEventHandler = (mapSpotID) => { };
    public static event OnPlayerTriggerExitEventHandler PlayerTriggerExitEventHandler = () => { };

    public MapSpotID mapSpotID;
    /// <summary>
    /// Toggles on each event: an enter clears it and an exit sets it again. Enter events therefore
    /// fire only once until the matching exit, and exits fire only after an enter.
    /// </summary>
    public bool isActive;
    public Transform exitPoint;
    public RectTransform inner;
    public RectTransform outter;

    public delegate void OnPlayerTriggerEnterEventHandler(MapSpotID mapSpotID);
    public delegate void OnPlayerTriggerExitEventHandler();
    [SerializeField] private float innerRotationSpeed = 1.0f;
    [SerializeField] private float outterRotationSpeed = 2.0f;

    protected virtual void Update()
    {
        // Negative Z for the inner ring and positive for the outer ring make them counter-rotate,
        // by their speeds in degrees per frame.
        inner.Rotate(new Vector3(0, 0, -innerRotationSpeed));
        outter.Rotate(new Vector3(0, 0, outterRotationSpeed));
    }

    protected virtual void OnTriggerEnter(Collider collider)
    {
        // Other layers never change the active flag.
        if (isActive && collider.gameObject.layer == 8)
        {
            PlayerTriggerEnterEventHandler(mapSpotID);
            isActive = false;
        }
    }

    protected virtual void OnTriggerExit(Collider collider)
    {
        if (!isActive && collider.gameObject.layer == 8)
        {
            PlayerTriggerExitEventHandler();
            isActive = true;
        }
    }

    public override void Show()
    {
        base.Show();
        // Re-arms the spot each time it is shown.
        SetActive(true);
    }

    public void SetActive(bool isActive)
    {
        this.isActive = isActive;
    }
}
