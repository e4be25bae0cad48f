/// <summary>
/// Stat bundles of the catalog; their ids are these names.
/// </summary>
public enum StatBundleID
{
    BatteryFifth,
    BatteryHalf,
    BatteryRecharge
}
