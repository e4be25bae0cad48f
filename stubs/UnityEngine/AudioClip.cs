// Stand-in for Unity's UnityEngine.AudioClip: a sound asset, known here by its name only.
namespace UnityEngine
{
    /// <summary>A sound asset, known here by its name only.</summary>
    public class AudioClip : Object
    {
        /// <summary>Seconds: 0, as a placeholder holds no sound.</summary>
        public float length { get; }
    }
}
