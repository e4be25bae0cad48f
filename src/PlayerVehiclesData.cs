using System;
using System.Globalization;
using System.Linq;

/// <summary>
/// The vehicles' values as they are saved: one block for customizations, one for stats.
/// </summary>
[Serializable]
public class PlayerVehiclesData
{
    public PlayerVehiclesCustomizationData customizationsData = new PlayerVehiclesCustomizationData();
    public PlayerVehiclesCustomizationData statsData = new PlayerVehiclesCustomizationData();

    public bool IsEmpty
    {
        get { return !customizationsData.fields.Any() && !statsData.fields.Any(); }
    }

    /// <summary>
    /// Rebuilds both blocks from the vehicles' current data.
    /// </summary>
    public void Init(CustomizationData customizationData)
    {
        customizationsData.fields = customizationData.vehiclesData.Select(vehicleData => new PlayerVehicleCustomizationData(vehicleData.vehicleID)
        {
            fields = vehicleData.customizations.customizations.Select(customization => new PlayerVehicleCustomizationDataField(customization.id, customization.value)).ToList()
        }).ToList();

        statsData.fields = customizationData.vehiclesData.Select(vehicleData => new PlayerVehicleCustomizationData(vehicleData.vehicleID)
        {
            fields = vehicleData.stats.stats.Select(stat => new PlayerVehicleCustomizationDataField(stat.id, stat.value.ToString(CultureInfo.InvariantCulture))).ToList()
        }).ToList();
    }
}
