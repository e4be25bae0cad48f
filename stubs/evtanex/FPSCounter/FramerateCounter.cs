// Stand-in for evtanex's net.evtanex.FPSCounter.FramerateCounter: the game's frame rate.
using UnityEngine;

namespace net.evtanex.FPSCounter
{
    /// <summary>The game's frame rate, taken from the length of the last frame.</summary>
    public class FramerateCounter
    {
        /// <summary>Frames per second; 0 before the first frame has a length.</summary>
        public float currentFrameRate
        {
            get { return Time.deltaTime > 0f ? 1f / Time.deltaTime : 0f; }
        }
    }
}
