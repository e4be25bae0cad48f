// Stand-in for Unity's UnityEngine.Texture: an image asset by name and width (no pixels).
namespace UnityEngine
{
    /// <summary>An image asset by name and width; no pixels are kept.</summary>
    public class Texture : Object
    {
        public int width { get; set; }
    }
}
