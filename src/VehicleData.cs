using System;

/// <summary>
/// A vehicle's customizations and stats, as the catalog gives them and the player changes them.
/// </summary>
[Serializable]
public class VehicleData
{
    public string vehicleID;
    public VehicleCustomizations customizations = new VehicleCustomizations();
    public VehicleStats stats = new VehicleStats();

    public VehicleData(string vehicleID)
    {
        this.vehicleID = vehicleID;
    }

    public VehicleData(string vehicleID, VehicleCustomizations customizations, VehicleStats stats)
    {
        this.vehicleID = vehicleID;
        this.customizations = customizations;
        this.stats = stats;
    }

    /// <summary>
    /// Makes this data a deep copy of the given data, keeping its own customization and stat
    /// objects where the ids match.
    /// </summary>
    public void Init(VehicleData vehicleData)
    {
        vehicleID = vehicleData.vehicleID;
        customizations.Init(vehicleData.customizations);
        stats.Init(vehicleData.stats);
    }
}
