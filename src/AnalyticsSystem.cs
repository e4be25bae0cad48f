/*
 * Offers three static LogEvent overloads: an event name alone, or a name with one named string or
 * int parameter.
 */
using UnityEngine;

public static class AnalyticsSystem
{
    #region Public methods
    public static void LogEvent(string name)
    {
    }

    public static void LogEvent(string name, string parameterName, string parameterValue)
    {
    }

    public static void LogEvent(string name, string parameterName, int parameterValue)
    {
    }
    #endregion
}
