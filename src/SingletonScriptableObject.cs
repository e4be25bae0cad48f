using UnityEngine;

/// <summary>
/// A data asset with one instance: the Resources asset named after the type (Config for Config),
/// loaded on first use and kept.
/// </summary>
public class SingletonScriptableObject<T> : ScriptableObject where T : ScriptableObject
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Resources.Load(typeof(T).Name) as T;
            }

            return instance;
        }
    }
}
