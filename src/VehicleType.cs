/// <summary>
/// Kinds of vehicle; parts can be limited to one kind.
/// </summary>
public enum VehicleType
{
    Racing,
    OffRoad
}
