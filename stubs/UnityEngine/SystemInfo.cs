// Stand-in for Unity's UnityEngine.SystemInfo: facts about the device.
namespace UnityEngine
{
    /// <summary>The stand-in device.</summary>
    public static class SystemInfo
    {
        /// <summary>This stand-in device's fixed id.</summary>
        public static string deviceUniqueIdentifier
        {
            get { return "5f2b6c1e0a9d4e7b8c3a1f6d2e9b0c47"; }
        }
    }
}
