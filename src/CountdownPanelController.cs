/*
 * Shows one countdown step with a pop-in scale tween and a sound, and hides the panel once the
 * count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class CountdownPanelController : BaseMonoBehaviour
{
    [SerializeField]
    private Text countdownText;

    /// <summary>
    /// The list is indexed by count - 1. Count 4 shows "3", count 3 shows "2", count 2 shows "1",
    /// and count 1 shows "Go!".
    /// </summary>
    private List<string> countdownTexts = new List<string>{"Go!", "1", "2", "3"};

    public void Show(int count)
    {
        if(!gameObject.activeInHierarchy)
        {
            Show();
        }

        ShowCountdownImage(count);
    }

    private void ShowCountdownImage(int count)
    {
        // Counts from 1 to 4 map onto the list; zero or below hides the panel instead.
        if(count > 0)
        {
            countdownText.text = countdownTexts[count - 1];

            // Scale is reset to zero so each step pops in from nothing over 0.3 seconds; the
            // "Countdown" clip plays when the tween finishes.
            transform.localScale = Vector3.zero;

            transform.DOScale(Vector3.one, 0.3f)
                     .SetEase(Ease.InOutBack)
                     .OnComplete(() => MonoBehaviourSingleton<AudioSystem>.Instance.PlayAudioClip("Countdown", AudioLayer.Gameplay, false));
        }
        else
        {
            Hide();
        }    
    }
}
