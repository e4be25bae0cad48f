/*
 * Achievement is met when the count of owned vehicles whose customizations differ from the catalog
 * defaults for their vehicle ID reaches the number parsed from achievementData.value, which is
 * re-read on each evaluation.
 */
using System;
using System.Linq;

[Serializable]
public class InventoryCustomizedVehicleCount : Achievement
{
    public InventoryCustomizedVehicleCount(AchievementData achievementData, Player player, Catalog catalog)
    {
        id = achievementData.id;
        condition = () =>
        {
            var customizedVehicles = player.customizationData.GetVehiclesDataByVehicleItems(player.inventory.vehicles);
            return player.inventory.vehicles.Any() && customizedVehicles.Any() &&
            customizedVehicles
            .Where(data => !data.customizations.Equals(catalog.GetVehicleByID(data.vehicleID).data.customizations))
            .Count() >= float.Parse(achievementData.value);
        };
    }
}
