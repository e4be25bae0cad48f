/*
 * Carries values from PlayerPrefs into the player's account on the first session. CanApply
 * requires a stored coins key and a first session. Apply credits half the stored coins and sets
 * the total distance statistic, both locally and through the services, and logs server errors
 * instead of returning them.
 */
using System;
using UnityEngine;

public static class LocalDataBackupSystem
{
    private const string PLAYER_COINS_KEY = "PlayerConis";
    private const string PLAYER_POINTS_KEY = "PlayerPoints";
    private const string DISTANCE_TRAVELLED_KEY = "DistanceTravelled";
    private const string TOTAL_DISTANCE_KEY = "TotalDistance";
    private const string RC_CLASSIC_KEY = "RC_Classic";
    private const string RC_RAPTOR_KEY = "RC_Paptor";
    private const string RC_NAKED_KEY = "RC_Naked";
    private const string RC_MONSTER_KEY = "RC_Monster";
    private const string RC_MUSCLE_KEY = "RC_Muscle";
    private const string IMPROVEMENT_POINTS_KEY = "TotalPlayerPoint";
    private const string DISTANCE_KEY = "DistanceTravelled";
    private const string BATTERY_X2_KEY = "noOfx2BatteryInStock";
    private const string SPEED_X2_KEY = "speedX2";
    private const string BATTERY_X4_KEY = "noOfx4BatteryInStock";
    private const string BATTERY_UNLIMITED_KEY = "batteryUnlinited";

    public static bool CanApply(PlayerUserData playerUserData)
    {
        return PlayerPrefs.HasKey(PLAYER_COINS_KEY) && playerUserData.IsFirstSession;
    }

    public static void Apply(Player player)
    {
        int coins = PlayerPrefs.GetInt(PLAYER_COINS_KEY);
        // The distance is stored as a float and truncated toward zero, so 1234.9 becomes 1234.
        int totalDistance = (int) PlayerPrefs.GetFloat(DISTANCE_TRAVELLED_KEY);

        // Failures are only logged; Apply returns nothing, so callers cannot wait for or react to
        // the server calls.
        Action<Exception> handleError = (Exception ex) =>
        {
            Debug.LogException(new UnityException(ex.Message));
        };

        // Integer division halves and rounds down, so 301 stored coins credit 150.
        player.currencies.coins.IncreaseValue(coins / 2);

        CurrencyService.IncreaseCurrency(CurrencyCode.CO, coins / 2) // 2 to 1 ratio in coins and pts
            .Catch(handleError);

        // The local total distance is replaced first; the service is then sent the player's
        // TotalDistance statistic.
        player.statistics.SetStatistic(new Statistic(StatisticType.TotalDistance.ToString(), totalDistance));
        StatisticService.UpdateStatistic(player.statistics.TotalDistance)
            .Catch(handleError);
    }

    /// <summary>
    /// Logs a key's stored value as a warning, read as a float or an int according to isFloat, and
    /// does nothing for a missing key.
    /// </summary>
    private static void LogKey(string key, bool isFloat = false)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            return;
        }

        Debug.LogWarning(key + " " + (isFloat ? PlayerPrefs.GetFloat(key) : PlayerPrefs.GetInt(key)));
    }
}
