// Stand-in for Unity's UnityEngine.Input: keys, axes and the mouse, which no one presses here.
namespace UnityEngine
{
    /// <summary>Nothing is pressed here: the host and tests touch the UI widgets' pointer handlers instead.</summary>
    public static class Input
    {
        public static Vector3 mousePosition => Vector3.zero;

        public static float GetAxis(string axisName)
        {
            return 0f;
        }

        public static bool GetKey(KeyCode key)
        {
            return false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return false;
        }
    }
}
