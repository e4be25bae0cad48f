using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the music and the sound effects of the UI and of the gameplay, following the music and
/// sound-effect modes of the settings.
/// </summary>
public class AudioSystem : MonoBehaviourSingleton<AudioSystem>
{
    #region Fields

    /// <summary>
    /// Source of the background music; it loops.
    /// </summary>
    [SerializeField]
    private AudioSource musicAudioSource;

    /// <summary>
    /// Source of the UI sounds (buttons, panels).
    /// </summary>
    [SerializeField]
    private AudioSource uiAudioSource;

    /// <summary>
    /// Source of the gameplay sounds (countdown).
    /// </summary>
    [SerializeField]
    private AudioSource gameplayAudioSource;

    /// <summary>
    /// Clips played by name.
    /// </summary>
    [SerializeField]
    private List<AudioClip> audioClips;

    #endregion

    #region Properties

    /// <summary>
    /// Sound effects are silent while their mode in the settings is Off.
    /// </summary>
    public bool IsSFXsMuted => SingletonScriptableObject<Config>.Instance.settingsData.sfxsMode == AudioMode.Off;

    #endregion

    #region Methods

    /// <summary>
    /// Init method.
    /// Starts the music, muted when the settings have it off. A start tried again calls it again
    /// and leaves the music playing.
    /// </summary>
    public override void Init()
    {
        base.Init();

        musicAudioSource.loop = true;
        musicAudioSource.mute = SingletonScriptableObject<Config>.Instance.settingsData.musicMode == AudioMode.Off;

        if (!musicAudioSource.isPlaying)
        {
            musicAudioSource.Play();
        }
    }

    /// <summary>
    /// PlayAudioClip method.
    /// Plays the clip once on the source of the layer.
    /// </summary>
    public void PlayAudioClip(AudioClip audioClip, AudioLayer audioLayer)
    {
        Play(audioClip, audioLayer, false);
    }

    /// <summary>
    /// PlayAudioClip method.
    /// Plays the clip of that name (from audioClips) on the source of the layer.
    /// </summary>
    public void PlayAudioClip(string audioClipName, AudioLayer audioLayer, bool loop)
    {
        Play(audioClips.FirstOrDefault(clip => clip.name == audioClipName), audioLayer, loop);
    }

    /// <summary>
    /// MuteMusic method.
    /// </summary>
    public void MuteMusic()
    {
        musicAudioSource.mute = true;
    }

    /// <summary>
    /// UnMuteMusic method.
    /// </summary>
    public void UnMuteMusic()
    {
        musicAudioSource.mute = false;
    }

    /// <summary>
    /// MuteSFXs method.
    /// Stops the sound effects playing now; later ones stay silent while the mode is Off.
    /// </summary>
    public void MuteSFXs()
    {
        uiAudioSource.Stop();
        gameplayAudioSource.Stop();
    }

    /// <summary>
    /// Play method.
    /// </summary>
    private void Play(AudioClip audioClip, AudioLayer audioLayer, bool loop)
    {
        if (IsSFXsMuted)
        {
            return;
        }

        AudioSource audioSource = audioLayer == AudioLayer.UI ? uiAudioSource : gameplayAudioSource;
        audioSource.clip = audioClip;
        audioSource.loop = loop;
        audioSource.Play();
    }

    #endregion
}
