/*
 * Time-trial HUD that polls its TimeTrialData every frame instead of binding to it, redrawing the
 * lap label and the lap timer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TimeTrialHUDController : BaseMonoBehaviour
{
    [SerializeField]
    private Text lapText;

    [SerializeField]
    private Text timerText;

    private TimeTrialData timeTrialData;

    private void Update()
    {
        // Nothing is drawn until Show(timeTrialData) stores the data.
        if(timeTrialData == null)
        {
            return;
        }

        ShowPlay();
    }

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
        
        this.timeTrialData = timeTrialData;
    }

    private void ShowPlay()
    {
        // currentLap is zero-based, so lap 0 of 3 reads "1 / 3".
        lapText.text = (timeTrialData.currentLap + 1).ToString() + " / " + timeTrialData.totalLaps.ToString() ;

        System.TimeSpan timeSpan = new System.TimeSpan(0, 0, 0, 0, (int) (System.Math.Ceiling(timeTrialData.CurrentLapTime)));
        timerText.text = string.Format ("{0:00}:{1:00}:{2:00}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds/10);
    }
}
