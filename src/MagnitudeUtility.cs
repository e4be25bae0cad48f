using System;

public static class MagnitudeUtility
{
    #region Time

    /// <summary>
    /// Milliseconds per second (1 second = 1000 milliseconds).
    /// </summary>
    public const int MILLIS_PER_SEC = 1000;

    /// <summary>
    /// Converts seconds to milliseconds.
    /// </summary> 
    /// <param name="value">Value in seconds.</param>
    public static int SecsToMillis(int value)
    {
        // Int multiplication is unchecked by default, so inputs above 2,147,483 s overflow.
        return value * MILLIS_PER_SEC;
    }

    /// <summary>
    /// Converts seconds to milliseconds.
    /// </summary> 
    /// <param name="value">Value in seconds.</param>
    public static float SecsToMillis(float value)
    {
        return value * MILLIS_PER_SEC;
    }

    /// <summary>
    /// Converts milliseconds to seconds.
    /// </summary> 
    /// <param name="value">Value in milliseconds.</param>
    public static float SecsFromMillis(float value)
    {
        return value / MILLIS_PER_SEC;
    }

    #endregion

    #region Speed

    //multipliers
    public const float KMPH = 3.6f;
    /// <summary>
    /// Both multipliers take metres per second. Example: 10 m/s is 36 km/h, or about 22.37 mph.
    /// </summary>
    public const float MPH = 2.2369363f;

    /// <summary>
    /// Converts the speed to km/h (multiply by 3.6)
    /// </summary>
    /// <param name="speed">Speed.</param>
    public static float SpeedToKMPH(float speed)
    {
        return speed * KMPH;
    }

    /// <summary>
    /// Converts from km/h to m/s (divide by 3.6)
    /// </summary>
    /// <param name="speed">Speed.</param>
    public static float SpeedFromKMPH(float speed)
    {
        return speed / KMPH;
    }

    /// <summary>
    /// Converts the speed to mph (multiply by 2.2369363)
    /// </summary>
    /// <param name="speed">Speed.</param>
    public static float SpeedToMPH(float speed)
    {
        return speed * MPH;
    }

    /// <summary>
    /// Converts from mph to m/s (divide by 2.2369363)
    /// </summary>
    /// <param name="speed">Speed.</param>
    public static float SpeedFromMPH(float speed)
    {
        return speed / MPH;
    }

    #endregion

    #region Distance

    /// <summary>
    /// Example: 2500 m gives 2.5 km.
    /// </summary>
    public const int METERS_PER_KM = 1000;

    /// <summary>
    /// Converts meters to km.
    /// </summary>
    /// <param name="distance">Distance in meters.</param>
    public static float DistanceToKMs(float distance)
    {
        return distance / METERS_PER_KM;
    }

    #endregion

    /// <summary>
    /// Returns the seconds as a string formated as hh:mm:ss
    /// </summary>
    /// <param name="secs">Seconds.</param>
    public static string DisplaySecs(float secs)
    {
        TimeSpan t = TimeSpan.FromSeconds(secs);
        // Days are dropped and fractions truncated. Example: 90000 s (25 h) gives "01:00:00", and
        // 59.9 s gives "00:00:59".
        return string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
    }

    /// <summary>
    /// Returns the milliseconds as a string formated as hh:mm:ss
    /// </summary>
    /// <param name="millis">Milliseconds.</param>
    public static string DisplayMillis(float millis)
    {
        // Example: 61500 ms gives "00:01:01".
        return DisplaySecs(SecsFromMillis(millis));
    }
}
