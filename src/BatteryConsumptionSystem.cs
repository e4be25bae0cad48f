/*
 * Drains the battery each frame: CanApply requires battery charge left and a kit other than Nitro,
 * and Apply subtracts the frame's elapsed seconds.
 */
using UnityEngine;

public static class BatteryConsumptionSystem
{
    public static bool CanApply(VehicleStats vehicleStats)
    {
       return vehicleStats.Battery.Any && vehicleStats.KitID != VehicleKitID.NitroKit;
    }

    public static void Apply(VehicleStats vehicleStats)
    {
        if (vehicleStats != null && vehicleStats.Battery != null)
        {
            vehicleStats.Battery.DecreaseValue(Time.deltaTime);
        }
    }
}
