/// <summary>
/// Catalog item classes, as the server names them.
/// </summary>
public enum ItemClass
{
    Unknown,
    Prize,
    IAPItem,
    Vehicle,
    Part,
    VehicleCustomization,
    VehicleSetup,
    CurrencyBundle,
    VehicleKit,
    StatBundle
}
