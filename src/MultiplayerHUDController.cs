/*
 * Lap and lap-timer HUD bound to a TimeTrialData. The lap label redraws on currentLap changes and
 * the timer on CurrentLapTime property changes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MultiplayerHUDController : DataBindingMonoBehaviour
{
    [SerializeField]
    private Text lapText;

    [SerializeField]
    private Text timerText;

    public override void Init()
    {
        base.Init();
    }

    public override void Show()
    {
        if(!gameObject.activeInHierarchy)
        {
            base.Show();
        }
    }

    public void Show(TimeTrialData timeTrialData)
    {
        Show();
        
        // This updates when currentLap changes. The display is one-based, so lap 0 reads "1 / N".
        BindField(timeTrialData, "currentLap", delegate { lapText.text = (timeTrialData.currentLap + 1).ToString() + " / " + timeTrialData.totalLaps.ToString(); });
        // The lap time is rounded up and read as milliseconds, so 1234.2 becomes 1235 ms and
        // prints "00:01:23".
        BindProperty(timeTrialData, "CurrentLapTime", delegate { System.TimeSpan timeSpan = new System.TimeSpan(0, 0, 0, 0, (int) (System.Math.Ceiling(timeTrialData.CurrentLapTime)));
                                                                 timerText.text = string.Format ("{0:00}:{1:00}:{2:00}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds/10);});
    }
}
