// Stand-in for Unity's UnityEngine.Screen: the size of the display in pixels.
namespace UnityEngine
{
    /// <summary>The size of the display in pixels (a landscape phone, 1080 high).</summary>
    public static class Screen
    {
        public static int height { get; } = 1080;
    }
}
