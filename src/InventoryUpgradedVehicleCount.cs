/*
 * Achievement is met when the count of owned vehicles whose stats differ from the catalog defaults
 * for their vehicle ID reaches the number parsed from achievementData.value, which is re-read on
 * each evaluation.
 */
using System;
using System.Linq;

[Serializable]
public class InventoryUpgradedVehicleCount : Achievement
{
    public InventoryUpgradedVehicleCount(AchievementData achievementData, Player player, Catalog catalog)
    {
        id = achievementData.id;
        condition = () =>
        {
            var customizedVehicles = player.customizationData.GetVehiclesDataByVehicleItems(player.inventory.vehicles);
            return player.inventory.vehicles.Any() && customizedVehicles.Any() &&
            customizedVehicles
            .Where(data => !data.stats.Equals(catalog.GetVehicleByID(data.vehicleID).data.stats))
            .Count() >= float.Parse(achievementData.value);
        };
    }
}
