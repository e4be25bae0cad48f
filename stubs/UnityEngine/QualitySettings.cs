// Stand-in for Unity's UnityEngine.QualitySettings: the project's graphics quality levels and the one in use.
namespace UnityEngine
{
    /// <summary>The project's graphics quality levels, lowest first, and the one in use.</summary>
    public static class QualitySettings
    {
        private static int level = 2;

        private static readonly string[] names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };

        public static int GetQualityLevel()
        {
            return level;
        }

        /// <summary>Uses the level at that index; an index out of range is clamped to the levels there are.</summary>
        public static void SetQualityLevel(int index)
        {
            level = Mathf.Clamp(index, 0, names.Length - 1);
        }
    }
}
