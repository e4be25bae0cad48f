using System;
using UnityEngine;

[Serializable]
public class Player
{
    public User user = new User();
    public PlayerData data = new PlayerData();
    public Inventory inventory = new Inventory();
    public Currencies currencies = new Currencies();
    public Statistics statistics = new Statistics();
    public CustomizationData customizationData = new CustomizationData();

    public LicenseID LicenseID
    {
        get
        {
            // The licence is derived from XP on every read, not stored.
            return DataSystem.Instance.GetLicenseDataByXP(currencies.xp).LicenseID;        
        }
    }
}

[Serializable]
public class PlayerData
{
    /// <summary>
    /// These keys name the stored blocks of player data; renaming one would stop previously saved
    /// data from being found.
    /// </summary>
    public const string UserDataKey = "UserData";
    public const string SettingsDataKey = "SettingsData";
    public const string StateDataKey = "StateData";
    public const string VehiclesCustomizationsDataKey = "VehiclesCustomizationsData";
    public const string VehiclesStatsDataKey = "VehiclesStatsData";
    public const string AchievementsStateDataKey = "AchievementsStateData";

    public PlayerUserData userData = new PlayerUserData();
    public SettingsData settingsData = new SettingsData();
    public PlayerStateData stateData = new PlayerStateData();
    public PlayerVehiclesData vehiclesData = new PlayerVehiclesData();
    public AchievementsStateData achievementsStateData = new AchievementsStateData();
}
