/*
 * Player bundles the account, saved data, inventory, currencies, statistics and vehicle
 * customizations. PlayerData groups the saved sections next to their key name constants, and User
 * holds the account profile.
 */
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

    /// <summary>
    /// Recomputed on every read from the current xp through DataSystem's license lookup.
    /// </summary>
    public LicenseID LicenseID
    {
        get
        {
            return DataSystem.Instance.GetLicenseDataByXP(currencies.xp).LicenseID;        
        }
    }
}

[Serializable]
public class PlayerData
{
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

[Serializable]
public class User
{
    public string id;
    public string displayName;
    public string created;
    public string lastLogin;
    /// <summary>
    /// Empty until the server reports a location.
    /// </summary>
    public Location location = new Location(string.Empty, string.Empty);
    public string avatarURL;
    public string facebookID;
    public string facebookUsername;

    /// <summary>
    /// Leaves every field null except location, which starts with empty strings.
    /// </summary>
    public User()
    {
    }

    public User(string id, string displayName)
    {
        this.id = id;
        this.displayName = displayName;
    }

    /// <summary>
    /// A user with a linked Facebook account is a Facebook user, any other a guest.
    /// </summary>
    public UserType Type
    {
        get { return string.IsNullOrEmpty(facebookID) ? UserType.Guest : UserType.Facebook; }
    }

    public string DisplayName
    {
        // Never returns null: a missing name reads as an empty string.
        get { return displayName ?? string.Empty; }
    }

    public string AvatarURL
    {
        // Returns the raw field, which may be null.
        get { return avatarURL; }
    }
}
