using UnityEngine;

/// <summary>
/// Plays the sound effect of its object (a box pickup, for example), silent while the player has
/// the sound effects off.
/// </summary>
public class AudioSourceController : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// Source holding the clip to play.
    /// </summary>
    [SerializeField]
    private AudioSource audioSource;

    #endregion

    #region Properties

    /// <summary>
    /// True while the clip is playing, muted or not.
    /// </summary>
    public bool IsPlaying => audioSource.isPlaying;

    #endregion

    #region Methods

    /// <summary>
    /// Play method.
    /// A muted clip still runs its length, so whoever waits for it waits the same.
    /// </summary>
    public void Play()
    {
        audioSource.mute = MonoBehaviourSingleton<AudioSystem>.Instance.IsSFXsMuted;
        audioSource.Play();
    }

    #endregion
}
