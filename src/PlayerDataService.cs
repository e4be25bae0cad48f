/*
 * Each player data block is stored under its own user-data key. GetPlayerData fetches every key in
 * Keys and parses each returned value into a fresh PlayerData through SetBlock. SetPlayerData
 * turns the chosen blocks into JSON through GetBlock and sends them in one update request. Both
 * wrap the server's success and error callbacks in a promise, and a server error becomes a
 * rejected Exception with its message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RSG;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// Reads and writes the player data blocks (the PlayerData key constants) as JSON user data on
/// the game server.
/// </summary>
public static class PlayerDataService
{
    /// <summary>
    /// Read together by GetPlayerData and written by the one-argument SetPlayerData. A key added
    /// here needs a case in both GetBlock and SetBlock, or writing it throws and reading it is
    /// skipped.
    /// </summary>
    static readonly List<string> Keys = new List<string>
    {
        PlayerData.UserDataKey,
        PlayerData.SettingsDataKey,
        PlayerData.StateDataKey,
        PlayerData.VehiclesCustomizationsDataKey,
        PlayerData.VehiclesStatsDataKey,
        PlayerData.AchievementsStateDataKey
    };

    /// <summary>
    /// Blocks the server does not hold yet keep their new defaults.
    /// </summary>
    public static Promise<PlayerData> GetPlayerData()
    {
        var promise = new Promise<PlayerData>();

        var request = new GetUserDataRequest { Keys = Keys };

        PlayFabClientAPI.GetUserData(request,
            result =>
            {
                try
                {
                    PlayerData playerData = new PlayerData();
                    // Only the keys the server returned are parsed, in the order of Keys. A parse
                    // exception from any block is caught below and rejects the promise, so a
                    // partly filled PlayerData is never resolved.
                    Keys.Where(result.Data.ContainsKey)
                        .ToList()
                        .ForEach(key => SetBlock(playerData, key, result.Data[key].Value));
                    promise.Resolve(playerData);
                }
                catch (Exception e)
                {
                    promise.Reject(e);
                }
            },
            error =>
            {
                promise.Reject(new Exception(error.ErrorMessage));
            });

        return promise;
    }

    /// <summary>
    /// Writes every block.
    /// </summary>
    public static Promise SetPlayerData(PlayerData playerData)
    {
        return SetPlayerData(Keys, playerData);
    }

    /// <summary>
    /// Writes the named blocks.
    /// </summary>
    public static Promise SetPlayerData(List<string> keys, PlayerData playerData)
    {
        var promise = new Promise();

        // Each key becomes one entry holding its block's JSON, so passing only the settings key
        // writes only that block. A repeated key makes ToDictionary throw, and an unknown key
        // makes GetBlock throw, both before any request is sent.
        var request = new UpdateUserDataRequest { Data = keys.ToDictionary(key => key, key => JsonUtility.ToJson(GetBlock(playerData, key))) };

        PlayFabClientAPI.UpdateUserData(request,
            result =>
            {
                promise.Resolve();
            },
            error =>
            {
                promise.Reject(new Exception(error.ErrorMessage));
            });

        return promise;
    }

    /// <summary>
    /// The vehicle keys map to the two halves of vehiclesData, so customizations and stats are
    /// saved separately.
    /// </summary>
    static object GetBlock(PlayerData playerData, string key)
    {
        switch (key)
        {
            case PlayerData.UserDataKey: return playerData.userData;
            case PlayerData.SettingsDataKey: return playerData.settingsData;
            case PlayerData.StateDataKey: return playerData.stateData;
            case PlayerData.VehiclesCustomizationsDataKey: return playerData.vehiclesData.customizationsData;
            case PlayerData.VehiclesStatsDataKey: return playerData.vehiclesData.statsData;
            case PlayerData.AchievementsStateDataKey: return playerData.achievementsStateData;
            default: throw new ArgumentException("Unknown player data key: " + key);
        }
    }

    static void SetBlock(PlayerData playerData, string key, string json)
    {
        switch (key)
        {
            case PlayerData.UserDataKey: playerData.userData = JsonUtility.FromJson<PlayerUserData>(json); break;
            case PlayerData.SettingsDataKey: playerData.settingsData = JsonUtility.FromJson<SettingsData>(json); break;
            case PlayerData.StateDataKey: playerData.stateData = JsonUtility.FromJson<PlayerStateData>(json); break;
            case PlayerData.VehiclesCustomizationsDataKey: playerData.vehiclesData.customizationsData = JsonUtility.FromJson<PlayerVehiclesCustomizationData>(json); break;
            // Stats are stored in the same shape as customizations: per vehicle, a list of ids
            // with string values.
            case PlayerData.VehiclesStatsDataKey: playerData.vehiclesData.statsData = JsonUtility.FromJson<PlayerVehiclesCustomizationData>(json); break;
            case PlayerData.AchievementsStateDataKey: playerData.achievementsStateData = JsonUtility.FromJson<AchievementsStateData>(json); break;
        }
    }
}
