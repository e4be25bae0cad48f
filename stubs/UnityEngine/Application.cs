// Stand-in for Unity's UnityEngine.Application: the running app's settings and log event.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// The app. systemLanguage can be set; Engine.Reset sets persistentDataPath; OpenURL only
    /// records the URL in lastOpenedURL.
    /// </summary>
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Raised by every Debug.LogWarning / LogError / LogException.</summary>
        public static event LogCallback logMessageReceived;

        public static string persistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "PersistentData");

        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        /// <summary>Stand-in member: the URL last passed to OpenURL.</summary>
        public static string lastOpenedURL { get; set; }

        public static void OpenURL(string url)
        {
            lastOpenedURL = url;
        }

        internal static void Raise(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }
}
