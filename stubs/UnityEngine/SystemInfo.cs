// Stand-in for Unity's UnityEngine.SystemInfo: facts about the device.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>The stand-in device, whose data folder is persistentDataPath.</summary>
    public static class SystemInfo
    {
        /// <summary>Made once per device and kept in its data folder.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "device-id");
                if (!File.Exists(path))
                {
                    File.WriteAllText(path, Guid.NewGuid().ToString("N"));
                }
                return File.ReadAllText(path);
            }
        }
    }
}
