// Stand-in for Unity's UnityEngine.UI.MaskableGraphic: a UI element a mask can clip.
namespace UnityEngine.UI
{
    /// <summary>A UI element a mask can clip.</summary>
    public abstract class MaskableGraphic : Graphic
    {
    }
}
