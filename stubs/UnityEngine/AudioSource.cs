// Stand-in for Unity's UnityEngine.AudioSource: a sound player's settings and state; no sound is made.
namespace UnityEngine
{
    /// <summary>A sound player: a looping source plays until Stop, any other for its clip's length.</summary>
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
