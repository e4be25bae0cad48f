// Stand-in for Unity's UnityEngine.WaitForSeconds: a coroutine pause in game time.
namespace UnityEngine
{
    /// <summary>Resumes the coroutine once the given seconds of Time.time have passed.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
