// Stand-in for Unity's UnityEngine.Debug: log messages, raised as Application.logMessageReceived.
using System;

namespace UnityEngine
{
    /// <summary>Logging: each message is raised as Application.logMessageReceived for the host to print.</summary>
    public static class Debug
    {
        public static void LogWarning(object message)
        {
            Application.Raise(Text(message), "", LogType.Warning);
        }

        public static void LogError(object message)
        {
            Application.Raise(Text(message), Environment.StackTrace, LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Application.Raise(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
        }

        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }
}
