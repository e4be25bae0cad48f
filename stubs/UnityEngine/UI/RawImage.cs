// Stand-in for Unity's UnityEngine.UI.RawImage: a UI element that shows a texture.
namespace UnityEngine.UI
{
    /// <summary>A UI element that shows a texture.</summary>
    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }
}
