/*
 * Takes a fixed, configured battery percentage as a track toll. CanApply passes when the battery
 * is above the toll or the kit is Nitro, and Apply subtracts that percentage.
 */
using UnityEngine;

public class TrackBatteryTollSystem 
{
    public TrackBatteryTollSystem()
    {

    }
    public static bool CanApply(VehicleStats vehicleStats)
    {
       // The check is strictly greater, so with a toll of 10, a battery at exactly 10 percent
       // fails unless the kit is Nitro.
       return vehicleStats.Battery.CurrentPercentage > SingletonScriptableObject<Config>.Instance.rulesData.batteryTrackConsumptionPercentage || vehicleStats.KitID == VehicleKitID.NitroKit;
    }
    private static VehicleKitData vehicleKitData;

    public static void Apply(VehicleStats vehicleStats)
    {
      // Kit data is looked up again only when the kit ID differs from the cached one.
      if(vehicleKitData == null || vehicleKitData.id != vehicleStats.KitID)
        {
            vehicleKitData = DataSystem.Instance.GetVehicleKitDataByID(vehicleStats.KitID);

        }
        vehicleStats.Battery.DecreasePercentage(SingletonScriptableObject<Config>.Instance.rulesData.batteryTrackConsumptionPercentage);
    }  
}
