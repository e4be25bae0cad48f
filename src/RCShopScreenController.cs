using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Car shop. The vehicle selection panel lists the catalogue's cars with their state; choosing
/// one raises VehicleButtonClickEvent with its VehicleID index and shows that car alone in the
/// vehicle panel, where it can be bought. The vehicle panel's own button goes back to the list.
/// </summary>
public class RCShopScreenController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    private GameObject vehicleSelectionPanel;
    [SerializeField]
    private RCShopVehiclePanelController vehiclePanelPrefab;
    [SerializeField]
    private Transform vehiclePanelsContainer;
    /// <summary>
    /// The chosen car, shown in place of the list.
    /// </summary>
    [SerializeField]
    private RCShopVehiclePanelController vehiclePanelController;

    public delegate void VehicleButtonClickEventHandler(int index);
    public static event VehicleButtonClickEventHandler VehicleButtonClickEvent = delegate { };

    private List<RCShopVehiclePanelController> vehiclePanelControllers = new List<RCShopVehiclePanelController>();
    private CatalogVehicle selectedVehicle;
    private Player player;

    public bool IsVehicleSelectionPanelActive
    {
        get
        {
            return vehicleSelectionPanel.activeSelf;
        }
    }
    #endregion

    #region METHODS
    public override void Init()
    {
        base.Init();

        vehiclePanelController.Init(catalogVehicle => OnVehicleSelectionButtonClickEvent());
    }

    /// <summary>
    /// Opening the screen starts on the list; a redraw while it is open keeps the current panel.
    /// </summary>
    public void Show(Catalog catalog, Player player)
    {
        if (!IsActive)
        {
            base.Show();

            OnVehicleSelectionButtonClickEvent();
        }

        this.player = player;

        // Ordered by VehicleID, so a car's position is its enum index.
        List<CatalogVehicle> vehicles = catalog.vehicles.OrderBy(vehicle => vehicle.ID).ToList();
        for (int i = 0; i < vehicles.Count; i++)
        {
            if (i == vehiclePanelControllers.Count)
            {
                RCShopVehiclePanelController controller = Instantiate(vehiclePanelPrefab.gameObject, vehiclePanelsContainer).GetComponent<RCShopVehiclePanelController>();
                controller.Init(OnVehicleButtonClick);
                vehiclePanelControllers.Add(controller);
            }

            vehiclePanelControllers[i].Show(vehicles[i], GetCatalogItemState(vehicles[i]));
        }

        for (int i = vehicles.Count; i < vehiclePanelControllers.Count; i++)
        {
            vehiclePanelControllers[i].Hide();
        }

        if (!IsVehicleSelectionPanelActive)
        {
            vehiclePanelController.Show(selectedVehicle, GetCatalogItemState(selectedVehicle));
        }
    }

    /// <summary>
    /// Back from the chosen car to the list.
    /// </summary>
    public void OnVehicleSelectionButtonClickEvent()
    {
        vehiclePanelController.Hide();
        vehicleSelectionPanel.SetActive(true);
    }

    private void OnVehicleButtonClick(CatalogVehicle catalogVehicle)
    {
        selectedVehicle = catalogVehicle;

        vehicleSelectionPanel.SetActive(false);
        vehiclePanelController.Show(selectedVehicle, GetCatalogItemState(selectedVehicle));

        VehicleButtonClickEvent((int)catalogVehicle.ID);
    }

    /// <summary>
    /// Owned when in the inventory; otherwise it can be unlocked once the player's XP reaches the
    /// car's licence, and is locked before that.
    /// </summary>
    private CatalogItemState GetCatalogItemState(CatalogVehicle catalogVehicle)
    {
        if (player.inventory.HasVehicle(catalogVehicle.id))
        {
            return CatalogItemState.Owned;
        }

        if (DataSystem.Instance.GetLicenseDataByID(catalogVehicle.licenseID).xp <= player.currencies.xp.value)
        {
            return CatalogItemState.Unlock;
        }

        return CatalogItemState.Locked;
    }
    #endregion
}
