// Stand-in for Unity's UnityEngine.ScriptableObject: a data asset not attached to a GameObject.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A data asset (Resources makes them). A new one gets Unity's serialized-field defaults, then
    /// its Awake and OnEnable run.
    /// </summary>
    public class ScriptableObject : Object
    {
        /// <summary>A new asset with defaults and no messages yet (Resources fills it first).</summary>
        internal static ScriptableObject CreateBlank(Type type)
        {
            ScriptableObject asset = (ScriptableObject)Activator.CreateInstance(type, true);
            asset.name = "";
            SerializedFields.ApplyDefaults(asset);
            return asset;
        }

        internal static void Enable(ScriptableObject asset)
        {
            ScriptMessages.Set messages = ScriptMessages.For(asset.GetType());
            ScriptMessages.Call(asset, messages.Awake);
            ScriptMessages.Call(asset, messages.OnEnable);
        }
    }
}
