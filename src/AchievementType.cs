/// <summary>
/// What an achievement checks.
/// </summary>
public enum AchievementType
{
    TotalDistance,
    TotalSessions,
    InventoryVehiclesCount,
    InventoryUpgradedVehicleCount,
    InventoryCustomizedVehicleCount,
    PreviousVersionPlayerTutorialComplete
}
