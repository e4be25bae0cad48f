using UnityEngine;

/// <summary>
/// Garage screen. currentScreenState names the open panel: vehicle selection, customizations
/// (the part list, or one part's panel opened from it), upgrades or recharges. The cart panel is
/// shown with the panels whose changes are bought through it.
/// </summary>
public class GarageScreenController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    private GarageVehicleSelectionPanelController vehicleSelectionPanelController;
    [SerializeField]
    private GarageCustomizationsPanelController customizationsPanelController;
    [SerializeField]
    private GarageCustomizationPanelController customizationPanelController;
    [SerializeField]
    private GarageUpgradesPanelController upgradesPanelController;
    [SerializeField]
    private GarageRechargesPanelController rechargesPanelController;
    [SerializeField]
    private GarageCartPanelController cartPanelController;

    public GarageScreenState currentScreenState;

    private Player player;
    private Level level;
    private Catalog catalog;
    private GarageCart cart;
    #endregion

    #region METHODS
    public override void Init()
    {
        base.Init();

        vehicleSelectionPanelController.Init(ToCustomizationsState, ToUpgradesState);
        customizationsPanelController.Init(ShowCustomizationPanel);
        customizationPanelController.Init();
        upgradesPanelController.Init();
        rechargesPanelController.Init();
        cartPanelController.Init();

        HideAll();
    }

    /// <summary>
    /// Draws the panel of currentScreenState for the cart's car, which the touch camera then
    /// orbits.
    /// </summary>
    public void Show(Player player, Level level, Catalog catalog, GarageCart cart, VehicleController vehicleController)
    {
        this.player = player;
        this.level = level;
        this.catalog = catalog;
        this.cart = cart;

        base.Show();

        CameraController.Instance.ToTouchState(vehicleController.transform);

        ShowCurrentScreenState();
    }

    /// <summary>
    /// Shows the screen again with the data of the last Show; before any, only the screen.
    /// </summary>
    public override void Show()
    {
        base.Show();

        if (cart != null)
        {
            ShowCurrentScreenState();
        }
    }

    public override void Hide()
    {
        base.Hide();

        HideAll();
    }

    public void ToVehicleSelectionState()
    {
        currentScreenState = GarageScreenState.VehicleSelectionPanel;

        HideAll();
        vehicleSelectionPanelController.Show(player, level, catalog, cart);
    }

    public void ToCustomizationsState()
    {
        currentScreenState = GarageScreenState.CustomizationsPanel;

        HideAll();
        customizationsPanelController.Show(cart.currentVehicleData.customizations);
        cartPanelController.Show(cart);
    }

    public void ToUpgradesState()
    {
        currentScreenState = GarageScreenState.UpgradesPanel;

        HideAll();
        upgradesPanelController.Show(cart, catalog);
        cartPanelController.Show(cart);
    }

    public void ToRechargesState()
    {
        currentScreenState = GarageScreenState.RechargesPanel;

        HideAll();
        rechargesPanelController.Show(catalog);
    }

    private void ShowCurrentScreenState()
    {
        switch (currentScreenState)
        {
            case GarageScreenState.VehicleSelectionPanel:
                ToVehicleSelectionState();
                break;
            case GarageScreenState.CustomizationsPanel:
                ToCustomizationsState();
                break;
            case GarageScreenState.UpgradesPanel:
                ToUpgradesState();
                break;
            case GarageScreenState.RechargesPanel:
                ToRechargesState();
                break;
        }
    }

    /// <summary>
    /// A part's panel belongs to the customizations state, so apply and return work there as in
    /// the part list.
    /// </summary>
    private void ShowCustomizationPanel(PartID partID)
    {
        HideAll();
        customizationPanelController.Show(cart.currentVehicleData.customizations.GetCustomizationsByPartID(partID), catalog, level.vehicleID);
        cartPanelController.Show(cart);
    }

    private void HideAll()
    {
        vehicleSelectionPanelController.Hide();
        customizationsPanelController.Hide();
        customizationPanelController.Hide();
        upgradesPanelController.Hide();
        rechargesPanelController.Hide();
        cartPanelController.Hide();
    }
    #endregion
}
