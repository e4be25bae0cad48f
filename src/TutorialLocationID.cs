/// <summary>
/// Where a tutorial scene is shown and where it leads; None goes back to the previous state.
/// </summary>
public enum TutorialLocationID
{
    None,
    Map,
    RCShop,
    Garage,
    GarageCustomizations,
    GarageUpgrades,
    GarageRecharges
}
