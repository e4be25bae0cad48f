// Stand-in for Unity's UnityEngine.RectTransform: a UI element's rectangle in its parent's.
namespace UnityEngine
{
    /// <summary>A Transform with a rectangle set by anchors in the parent's rect, a pivot and a size delta.</summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        readonly Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        internal RectTransform()
        {
        }

        public Vector2 anchoredPosition
        {
            get
            {
                Vector2 reference = AnchorReference();
                return new Vector2(localPosition.x - reference.x, localPosition.y - reference.y);
            }
            set
            {
                Vector2 reference = AnchorReference();
                localPosition = new Vector3(value.x + reference.x, value.y + reference.y, localPosition.z);
            }
        }

        /// <summary>The rectangle in local space: the parent's anchored span plus sizeDelta,
        /// placed around the pivot.</summary>
        public Rect rect
        {
            get
            {
                Vector2 parentSize = ParentRect().size;
                float width = sizeDelta.x + parentSize.x * (anchorMax.x - anchorMin.x);
                float height = sizeDelta.y + parentSize.y * (anchorMax.y - anchorMin.y);
                return new Rect(-pivot.x * width, -pivot.y * height, width, height);
            }
        }

        Rect ParentRect()
        {
            return parent is RectTransform parentRect ? parentRect.rect : new Rect(0f, 0f, 0f, 0f);
        }

        /// <summary>The point between the anchors (weighted by the pivot) in the parent's space.</summary>
        Vector2 AnchorReference()
        {
            Rect parentRect = ParentRect();
            float x = anchorMin.x + (anchorMax.x - anchorMin.x) * pivot.x;
            float y = anchorMin.y + (anchorMax.y - anchorMin.y) * pivot.y;
            return new Vector2(parentRect.x + parentRect.width * x, parentRect.y + parentRect.height * y);
        }
    }
}
