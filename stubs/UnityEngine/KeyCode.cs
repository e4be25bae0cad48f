// Stand-in for Unity's UnityEngine.KeyCode: keyboard keys (Unity's numbers).
namespace UnityEngine
{
    /// <summary>Keyboard keys, numbered as in Unity.</summary>
    public enum KeyCode
    {
        Space = 32,
        T = 116
    }
}
