// Stand-in for Unity's UnityEngine.SystemLanguage: the device's language.
namespace UnityEngine
{
    /// <summary>Languages a device can report (Application.systemLanguage), with Unity's numbers.</summary>
    public enum SystemLanguage
    {
        English = 10,
        French = 14,
        Unknown = 42,
        Hindi = 43,
    }
}
