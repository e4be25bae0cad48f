// Stand-in for Unity's UnityEngine.Input: the state of keys, axes and the mouse, set by the host and tests.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The state of keys, axes and the mouse. Nothing reads a device: the host and tests set the
    /// state with the stand-in setters (SetAxis, SetKey, SetMouseButton, mousePosition).
    /// </summary>
    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        private static readonly bool[] mouseButtons = new bool[3];
        private static readonly int[] mouseButtonFrames = { -1, -1, -1 };

        /// <summary>Pointer position in screen pixels (stand-in: settable).</summary>
        public static Vector3 mousePosition { get; set; }

        #region Stand-in setters

        /// <summary>Sets a named axis ("Horizontal", "Vertical", ...), -1 to 1.</summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }

        /// <summary>
        /// Presses or releases a mouse button (0 left, 1 right, 2 middle). The change shows in
        /// GetMouseButtonDown / GetMouseButtonUp during the next frame only.
        /// </summary>
        public static void SetMouseButton(int button, bool pressed)
        {
            if (mouseButtons[button] != pressed)
            {
                mouseButtons[button] = pressed;
                mouseButtonFrames[button] = Time.frameCount + 1;
            }
        }

        #endregion

        /// <summary>The axis value; 0 for an axis never set.</summary>
        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        /// <summary>True during the frame in which the button went down.</summary>
        public static bool GetMouseButtonDown(int button)
        {
            return mouseButtons[button] && mouseButtonFrames[button] == Time.frameCount;
        }

        /// <summary>True during the frame in which the button came up.</summary>
        public static bool GetMouseButtonUp(int button)
        {
            return !mouseButtons[button] && mouseButtonFrames[button] == Time.frameCount;
        }
    }
}
