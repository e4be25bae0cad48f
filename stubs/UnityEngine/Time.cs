// Stand-in for Unity's UnityEngine.Time: simulated frame time, advanced by Engine.Step.
namespace UnityEngine
{
    /// <summary>
    /// Simulated time. Each Engine.Step(dt) adds dt * timeScale to time; FixedUpdate runs once
    /// per step, so fixedDeltaTime reports the same step as deltaTime.
    /// </summary>
    public static class Time
    {
        /// <summary>Game time in seconds since Engine.Reset.</summary>
        public static float time
        {
            get { return (float)Engine.time; }
        }

        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float unscaledTime { get; internal set; }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; internal set; }
    }
}
