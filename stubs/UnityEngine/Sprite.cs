// Stand-in for Unity's UnityEngine.Sprite: a 2D image asset by name (no pixels).
namespace UnityEngine
{
    /// <summary>A 2D image asset by name; no pixels are kept.</summary>
    public class Sprite : Object
    {
        /// <summary>The image's area in its texture, in pixels: empty, as a placeholder holds no image.</summary>
        public Rect rect { get; }
    }
}
