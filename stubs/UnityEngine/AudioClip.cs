// Stand-in for Unity's UnityEngine.AudioClip: a sound asset, known here by its name and length only.
namespace UnityEngine
{
    /// <summary>A sound asset, known here by its name and length (seconds) only.</summary>
    public class AudioClip : Object
    {
        public float length { get; set; }
    }
}
