/// <summary>
/// Customizations of a vehicle, each one a part choice or a colour.
/// </summary>
public enum VehicleCustomizationID
{
    ChassisColor,
    GlassColor,
    Rim,
    RimColor,
    Spoiler,
    SpoilerColor,
    SpringColor,
    Tire,
    Vinyl,
    VinylColor
}
