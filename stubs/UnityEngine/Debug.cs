// Stand-in for Unity's UnityEngine.Debug: log messages, raised as Application.logMessageReceived.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Logging. Nothing is written here: each message is raised as
    /// Application.logMessageReceived(condition, stackTrace, type) for the host to print.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Raise(Text(message), "", LogType.Log);
        }

        public static void Log(object message, Object context)
        {
            Log(message);
        }

        public static void LogWarning(object message)
        {
            Application.Raise(Text(message), "", LogType.Warning);
        }

        public static void LogWarning(object message, Object context)
        {
            LogWarning(message);
        }

        public static void LogError(object message)
        {
            Application.Raise(Text(message), Environment.StackTrace, LogType.Error);
        }

        public static void LogError(object message, Object context)
        {
            LogError(message);
        }

        public static void LogException(Exception exception)
        {
            Application.Raise(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
        }

        public static void LogException(Exception exception, Object context)
        {
            LogException(exception);
        }

        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }
}
