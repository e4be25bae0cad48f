// Stand-in for Unity's UnityEngine.UI.Image: a UI element that shows a sprite, maybe partly filled.
namespace UnityEngine.UI
{
    /// <summary>A UI element that shows a sprite, maybe partly filled.</summary>
    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }

        /// <summary>How much of a filled image shows, 0 to 1.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }

        private float fill = 1f;

        /// <summary>Sizes the element to its sprite's pixel size (the anchors close up so the size is fixed).</summary>
        public void SetNativeSize()
        {
            if (sprite != null)
            {
                RectTransform rectTransform = GetComponent<RectTransform>();
                rectTransform.anchorMax = rectTransform.anchorMin;
                rectTransform.sizeDelta = sprite.rect.size;
            }
        }
    }
}
