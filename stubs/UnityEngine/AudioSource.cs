// Stand-in for Unity's UnityEngine.AudioSource: a sound player's settings and state; no sound is made.
namespace UnityEngine
{
    /// <summary>
    /// A sound player's settings and state. No sound is made: a looping source plays from Play
    /// until Stop, any other until its clip's length has passed in simulated time.
    /// </summary>
    public class AudioSource : Behaviour
    {
        private bool playing;

        private float endTime;

        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public bool mute { get; set; }

        public bool isPlaying
        {
            get { return playing && (loop || Time.time < endTime); }
        }

        public void Play()
        {
            playing = true;
            endTime = Time.time + (clip != null ? clip.length : 0);
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
