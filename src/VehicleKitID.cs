/// <summary>
/// Kits a vehicle can carry; the Kit stat holds the value as a number.
/// </summary>
public enum VehicleKitID
{
    None,
    NitroKit,
    ElectricKit
}
