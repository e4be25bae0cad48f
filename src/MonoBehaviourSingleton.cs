using UnityEngine;

/// <summary>
/// A scene component with one instance, reached through Instance: the component of type T in the
/// scene, looked up on first use and again once the one found has been destroyed.
/// </summary>
public class MonoBehaviourSingleton<T> : BaseMonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }

            return instance;
        }
    }

    /// <summary>
    /// A singleton is a service that stays active, so Init does not hide it: it makes this
    /// component the instance.
    /// </summary>
    public override void Init()
    {
        instance = this as T;
    }
}
