// Stand-in for Unity's UnityEngine.Screen: the size of the display in pixels.
namespace UnityEngine
{
    /// <summary>The size of the display in pixels (a landscape phone).</summary>
    public static class Screen
    {
        public static int width { get; } = 1920;

        public static int height { get; } = 1080;
    }
}
