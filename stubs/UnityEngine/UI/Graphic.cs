// Stand-in for Unity's UnityEngine.UI.Graphic: a drawn UI element with a tint colour; nothing is drawn.
namespace UnityEngine.UI
{
    /// <summary>A UI element that would be drawn, with its tint colour; it sits on a RectTransform.</summary>
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }
}
