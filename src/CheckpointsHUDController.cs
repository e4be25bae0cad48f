/*
 * Checkpoint-mode HUD that binds the total checkpoint count and the remaining time of a
 * CheckpointsData to two labels. The parameterless Show only activates the object when inactive,
 * so Show(data) can be called repeatedly.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CheckpointsHUDController : DataBindingMonoBehaviour
{
    [SerializeField]
    private Text remainingTimeText;

    [SerializeField]
    private Text totalCheckpointsText;

    public override void Init()
    {
        base.Init();
    }

    public override void Show()
    {
        if(!transform.gameObject.activeInHierarchy)
        {
            base.Show();
        }
    }

    public void Show(CheckpointsData checkpointsData)
    {
        Show();

        BindField(checkpointsData, "totalCheckpoints", () => totalCheckpointsText.text = checkpointsData.totalCheckpoints.ToString());
        BindField(checkpointsData, "remainingTime", () =>   {
                                                                // remainingTime is rounded up and read as
                                                                // milliseconds, then printed as
                                                                // minutes:seconds:hundredths. For example, 65432.1
                                                                // becomes 65433 ms and shows "01:05:43".
                                                                System.TimeSpan timeSpan = new System.TimeSpan(0, 0, 0, 0, (int) (System.Math.Ceiling(checkpointsData.remainingTime)));
                                                                remainingTimeText.text = string.Format ("{0:00}:{1:00}:{2:00}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds/10);
                                                            });
    }
}
