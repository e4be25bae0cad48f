// Stand-in for Unity's UnityEngine.LogType: the kind of a log message.
namespace UnityEngine
{
    /// <summary>Kind of message passed to Application.logMessageReceived.</summary>
    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Exception = 4,
    }
}
