// Stand-in for Unity's UnityEngine.PlayerPrefs: small key-value settings kept on the device.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>
    /// Int and float values by key, kept in PlayerPrefs.json in
    /// Application.persistentDataPath: read on Engine.Reset, written on Save and on quit.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.json";

        sealed class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
        }

        static Store store = new Store();

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, FileName); }
        }

        /// <summary>The value under key; 0 when none is set.</summary>
        public static int GetInt(string key)
        {
            return store.ints.TryGetValue(key, out int value) ? value : 0;
        }

        /// <summary>The value under key; 0 when none is set.</summary>
        public static float GetFloat(string key)
        {
            return store.floats.TryGetValue(key, out float value) ? value : 0f;
        }

        public static void SetInt(string key, int value)
        {
            DeleteKey(key);
            store.ints[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            DeleteKey(key);
            store.floats[key] = value;
        }

        public static bool HasKey(string key)
        {
            return store.ints.ContainsKey(key) || store.floats.ContainsKey(key);
        }

        static void DeleteKey(string key)
        {
            store.ints.Remove(key);
            store.floats.Remove(key);
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(store, Formatting.Indented));
        }

        /// <summary>Reads the values saved in the current persistentDataPath (none if no file).</summary>
        internal static void Load()
        {
            store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) : new Store();
        }
    }
}
