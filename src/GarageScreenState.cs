/// <summary>
/// The panel the garage screen shows.
/// </summary>
public enum GarageScreenState
{
    VehicleSelectionPanel,
    CustomizationsPanel,
    UpgradesPanel,
    RechargesPanel
}
