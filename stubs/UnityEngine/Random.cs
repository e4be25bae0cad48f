// Stand-in for Unity's UnityEngine.Random: the engine's shared random number source.
namespace UnityEngine
{
    /// <summary>The engine's shared random number source.</summary>
    public static class Random
    {
        private static readonly System.Random source = new System.Random();

        /// <summary>A number from 0 to 1, both included.</summary>
        public static float value => (float)(source.Next(0, 16777217) / 16777216.0);

        /// <summary>An int from min (included) to max (excluded); min when max is not above it.</summary>
        public static int Range(int min, int max)
        {
            return max > min ? source.Next(min, max) : min;
        }
    }
}
