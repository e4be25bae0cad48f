/*
 * Plays an optional clip through the shared audio system on the UI layer whenever this object is
 * enabled, and another whenever it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioInOutPanelBehaviour : MonoBehaviour
{
    [SerializeField]
    private AudioClip inAudioClip;
    [SerializeField]
    private AudioClip outAudioClip;

    private void OnEnable()
    {
        // Either clip may be left unassigned; a null clip means that transition plays no sound.
        if (inAudioClip != null)
        {
            MonoBehaviourSingleton<AudioSystem>.Instance.PlayAudioClip(inAudioClip, AudioLayer.UI);
        }
    }

    private void OnDisable()
    {
        if (outAudioClip != null)
        {
            MonoBehaviourSingleton<AudioSystem>.Instance.PlayAudioClip(outAudioClip, AudioLayer.UI);
        }
    }
}
