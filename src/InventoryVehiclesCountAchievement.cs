/*
 * Achievement is met once the player owns at least as many vehicles as the number parsed from
 * achievementData.value.
 */
using System;

[Serializable]
public class InventoryVehiclesCountAchievement : Achievement
{
    public InventoryVehiclesCountAchievement(AchievementData achievementData, Player player)
    {
        id = achievementData.id;
        condition = () =>
        {
            return player.inventory.vehicles.Count >= float.Parse(achievementData.value);
        };
    }
}
