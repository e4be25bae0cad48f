using System;
using UnityEngine;

/// <summary>
/// A touch: a screen position for a tap, or a displacement for a drag or swipe.
/// </summary>
[Serializable]
public class TouchData
{
    /// <summary>
    /// Largest drag per axis, in pixels, that ClampedValue passes on.
    /// </summary>
    public const float MaxValue = 500f;

    public Vector2 value;

    public TouchData(Vector2 value)
    {
        this.value = value;
    }

    public Vector2 ClampedValue
    {
        get { return new Vector2(Math.Clamp(value.x, -MaxValue, MaxValue), Math.Clamp(value.y, -MaxValue, MaxValue)); }
    }

    /// <summary>
    /// The larger axis decides; no displacement is None.
    /// </summary>
    public Direction Direction
    {
        get
        {
            if (value.x == 0 && value.y == 0)
            {
                return Direction.None;
            }
            if (Math.Abs(value.x) >= Math.Abs(value.y))
            {
                return value.x < 0 ? Direction.Left : Direction.Right;
            }
            return value.y < 0 ? Direction.Down : Direction.Up;
        }
    }
}
