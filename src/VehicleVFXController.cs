/*
 * Creates the in-game notifications panel from a prefab as a child of this object during Init and
 * hides it at once; the panel is hidden again whenever this component is disabled.
 */
using UnityEngine;

public class VehicleVFXController : BaseMonoBehaviour
{
    #region Fields

    /// <summary>
    /// Prefab of InGameNotificationsPanelController.
    /// </summary>
    [SerializeField]
    private GameObject inGameNotificationsPanelControllerPrefab;

    /// <summary>
    /// Component of InGameNotificationsPanelController.
    /// </summary>
    [HideInInspector]
    public InGameNotificationsPanelController inGameNotificationsPanelController;

    #endregion

    #region Unity lifecycle

    /// <summary>
    /// OnDisable Unity method.
    /// </summary>
    private void OnDisable()
    {
        // Depends on Init having run first, since the panel field is only assigned there.
        inGameNotificationsPanelController.Hide();
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// Init method.
    /// </summary>
    public override void Init()
    {
        inGameNotificationsPanelController = Instantiate(inGameNotificationsPanelControllerPrefab, transform).GetComponent<InGameNotificationsPanelController>();
        inGameNotificationsPanelController.Hide();
    }

    #endregion
}
