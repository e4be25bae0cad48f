// Stand-in for Unity's UnityEngine.Rect: a 2D rectangle by position and size.
using System;

namespace UnityEngine
{
    /// <summary>A 2D rectangle by position (x, y) and size (width, height).</summary>
    [Serializable]
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public Vector2 size => new Vector2(width, height);
    }
}
