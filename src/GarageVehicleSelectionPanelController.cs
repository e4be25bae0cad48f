using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Garage home panel: the player's cars (a GarageVehiclePanelController each, drawn from a
/// template) and the buttons to the customizations, upgrades and recharges panels. Recharge is
/// offered only for a car that uses a battery.
/// </summary>
public class GarageVehicleSelectionPanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    private GarageVehiclePanelController vehiclePanelPrefab;
    [SerializeField]
    private Transform vehiclePanelsContainer;
    [SerializeField]
    private Button customizationsButton;
    [SerializeField]
    private Button upgradesButton;
    [SerializeField]
    private Button rechargeButton;

    public delegate void RechargeButtonClickEventHandler();
    public static event RechargeButtonClickEventHandler RechargeButtonClickEvent = delegate { };

    private List<GarageVehiclePanelController> vehiclePanelControllers = new List<GarageVehiclePanelController>();
    #endregion

    #region METHODS
    /// <summary>
    /// The customizations and upgrades buttons only change panels inside the garage screen, so
    /// they call back into it.
    /// </summary>
    public void Init(Action OnCustomizationsButtonClick, Action OnUpgradesButtonClick)
    {
        base.Init();

        customizationsButton.onClick.AddListener(() => OnCustomizationsButtonClick());
        upgradesButton.onClick.AddListener(() => OnUpgradesButtonClick());
        rechargeButton.onClick.AddListener(() => RechargeButtonClickEvent());
    }

    public void Show(Player player, Level level, Catalog catalog, GarageCart cart)
    {
        base.Show();

        List<CatalogVehicle> vehicles = catalog.vehicles
            .Where(vehicle => player.inventory.HasVehicle(vehicle.id))
            .OrderBy(vehicle => vehicle.ID)
            .ToList();

        for (int i = 0; i < vehicles.Count; i++)
        {
            if (i == vehiclePanelControllers.Count)
            {
                GarageVehiclePanelController controller = Instantiate(vehiclePanelPrefab.gameObject, vehiclePanelsContainer).GetComponent<GarageVehiclePanelController>();
                controller.Init();
                vehiclePanelControllers.Add(controller);
            }

            vehiclePanelControllers[i].Show(vehicles[i], vehicles[i].ID == level.vehicleID);
        }

        for (int i = vehicles.Count; i < vehiclePanelControllers.Count; i++)
        {
            vehiclePanelControllers[i].Hide();
        }

        rechargeButton.gameObject.SetActive(cart.currentVehicleData.stats.UsesBattery);
    }
    #endregion
}
