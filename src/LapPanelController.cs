/*
 * Shows one lap row: the lap number and its time. The time is rounded up, read as milliseconds and
 * printed as minutes:seconds:hundredths.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LapPanelController : BaseMonoBehaviour
{
    [SerializeField]
    private Text indexText;

    [SerializeField]
    private Text timeText;

    public void Show(int index, float time)
    {
        Show();

        indexText.text = index.ToString();

        System.TimeSpan timeTimeSpan = new System.TimeSpan(0, 0, 0, 0, (int) (System.Math.Ceiling(time)));
        timeText.text = string.Format ("{0:00}:{1:00}:{2:00}", timeTimeSpan.Minutes, timeTimeSpan.Seconds, timeTimeSpan.Milliseconds/10);
    }
}
