/// <summary>
/// Parts of a vehicle that customizations belong to.
/// </summary>
public enum PartID
{
    Chassis,
    Glass,
    Rim,
    Spoiler,
    Spring,
    Tire,
    Vinyl
}
