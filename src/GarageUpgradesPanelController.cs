/*
 * Fills the upgrades list from the catalogue's kits, reusing a pool of kit panels that grows when
 * needed and hiding the unused ones. Each kit's id is parsed into a VehicleKitID, and the kit
 * matching the cart car's KitID is shown as selected. Return clicks are raised as a static event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the catalogue's vehicle kits (a GarageKitPanelController each, drawn from a template),
/// marking the kit the cart's car has.
/// </summary>
public class GarageUpgradesPanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    private GarageKitPanelController kitPanelPrefab;
    [SerializeField]
    private Transform kitPanelsContainer;
    [SerializeField]
    private Button returnButton;

    public delegate void ReturnButtonClickEventHandler();
    public static event ReturnButtonClickEventHandler ReturnButtonClickEvent = delegate { };

    /// <summary>
    /// Kept across Show calls so panels are reused rather than recreated; index i shows kit i.
    /// </summary>
    private List<GarageKitPanelController> kitPanelControllers = new List<GarageKitPanelController>();
    #endregion

    #region METHODS
    public override void Init()
    {
        base.Init();

        returnButton.onClick.AddListener(() => ReturnButtonClickEvent());
    }

    public void Show(GarageCart cart, Catalog catalog)
    {
        base.Show();

        for (int i = 0; i < catalog.kits.Count; i++)
        {
            // A panel is created only when the pool is exactly one short, e.g. 3 pooled and 5 kits
            // creates panels at i=3 and i=4.
            if (i == kitPanelControllers.Count)
            {
                GarageKitPanelController controller = Instantiate(kitPanelPrefab.gameObject, kitPanelsContainer).GetComponent<GarageKitPanelController>();
                // Init runs before the first Show so the select listener is in place.
                controller.Init();
                kitPanelControllers.Add(controller);
            }

            // Kit items are named after their VehicleKitID.
            VehicleKitID vehicleKitID = (VehicleKitID)Enum.Parse(typeof(VehicleKitID), catalog.kits[i].id);
            kitPanelControllers[i].Show(vehicleKitID, catalog.kits[i], vehicleKitID == cart.currentVehicleData.stats.KitID);
        }

        // With 5 pooled panels and 3 kits, panels 3 and 4 are hidden.
        for (int i = catalog.kits.Count; i < kitPanelControllers.Count; i++)
        {
            kitPanelControllers[i].Hide();
        }
    }
    #endregion
}
