/// <summary>
/// Vehicles. The catalog item ids are these names, and the vehicle prefabs and RC shop buttons follow this order.
/// </summary>
public enum VehicleID
{
    Classic,
    Muscle,
    Raptor,
    Monster
}
