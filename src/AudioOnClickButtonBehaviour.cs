/*
 * Plays the configured clip on the UI audio layer each time the Button on this same object is
 * clicked; the listener is registered once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioOnClickButtonBehaviour : MonoBehaviour
{
    [SerializeField]
    private AudioClip audioClip;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(
            () =>
            {
                MonoBehaviourSingleton<AudioSystem>.Instance.PlayAudioClip(audioClip, AudioLayer.UI);
            }
        );
    }
}
