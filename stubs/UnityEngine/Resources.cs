// Stand-in for Unity's UnityEngine.Resources: data assets read from JSON files beside the build.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>Load(name) reads Resources/&lt;name&gt;.json beside the build into a ScriptableObject, once.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        /// <summary>The asset, or null when there is no such file or it is not of that type.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (loaded.TryGetValue(path, out Object known))
            {
                return systemTypeInstance.IsInstanceOfType(known) ? known : null;
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }
            Type type = TypeNamed(Path.GetFileName(path));
            if (type == null || !systemTypeInstance.IsAssignableFrom(type))
            {
                type = systemTypeInstance;
            }
            if (type.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(type))
            {
                return null;
            }
            ScriptableObject asset = ScriptableObject.CreateBlank(type);
            asset.name = Path.GetFileName(path);
            loaded[path] = asset;
            JsonUtility.FromJsonOverwrite(File.ReadAllText(file), asset);
            ScriptableObject.Enable(asset);
            return asset;
        }

        /// <summary>Destroys every loaded asset (Engine.Reset), so the next Load reads it anew.</summary>
        internal static void UnloadAll()
        {
            foreach (Object asset in loaded.Values)
            {
                asset.isDestroyed = true;
            }
            loaded.Clear();
        }

        /// <summary>The concrete ScriptableObject type with that class name, in any loaded assembly.</summary>
        static Type TypeNamed(string name)
        {
            if (!typesByName.TryGetValue(name, out Type found))
            {
                foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    foreach (Type type in assembly.GetTypes())
                    {
                        if (type.Name == name && !type.IsAbstract && typeof(ScriptableObject).IsAssignableFrom(type))
                        {
                            found = type;
                        }
                    }
                }
                typesByName[name] = found;
            }
            return found;
        }
    }
}
