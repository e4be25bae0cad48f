/// <summary>
/// Whether a customization picks a part or a colour.
/// </summary>
public enum VehicleCustomizationType
{
    Color,
    Part
}
