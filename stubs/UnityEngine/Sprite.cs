// Stand-in for Unity's UnityEngine.Sprite: a 2D image asset by name and size (no pixels).
namespace UnityEngine
{
    /// <summary>A 2D image asset by name and size; no pixels are kept.</summary>
    public class Sprite : Object
    {
        /// <summary>The image's area in its texture, in pixels (stand-in: settable; zero for a placeholder).</summary>
        public Rect rect { get; set; }
    }
}
