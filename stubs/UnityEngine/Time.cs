// Stand-in for Unity's UnityEngine.Time: simulated frame time, advanced by Engine.Step.
namespace UnityEngine
{
    /// <summary>Simulated time: each Engine.Step(dt) is one frame of dt seconds.</summary>
    public static class Time
    {
        /// <summary>Game time in seconds since Engine.Reset.</summary>
        public static float time
        {
            get { return (float)Engine.time; }
        }

        public static float deltaTime { get; internal set; }

        public static int frameCount { get; internal set; }
    }
}
