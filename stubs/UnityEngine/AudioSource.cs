// Stand-in for Unity's UnityEngine.AudioSource: a sound player's settings and state; no sound is made and no clock runs.
namespace UnityEngine
{
    /// <summary>
    /// A sound player's settings and state. No sound is made and no clock runs: a source plays from
    /// Play until Stop.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public bool mute { get; set; }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
