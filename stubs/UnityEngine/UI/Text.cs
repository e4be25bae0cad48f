// Stand-in for Unity's UnityEngine.UI.Text: a UI label.
namespace UnityEngine.UI
{
    /// <summary>A UI label.</summary>
    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
    }
}
