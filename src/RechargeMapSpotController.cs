/*
 * A map spot that can run an on-screen countdown and then invoke a callback. Leaving the spot
 * cancels a running countdown, so the callback is not invoked.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class RechargeMapSpotController : MapSpotController
{
    [SerializeField] private GameObject coundownPanel;
    [SerializeField] private Text coundownText;

    
    private int count;
    private UnityAction onCountdownFinished;

    protected override void OnTriggerExit(Collider collider)
    {
        base.OnTriggerExit(collider);
        // Stops the countdown coroutine before it reaches the callback.
        StopAllCoroutines();
        coundownPanel.SetActive(false);
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Show()
    {
        base.Show();
        coundownPanel.SetActive(false);
    }

    public void ShowCountdown(UnityAction onCountdownFinished)
    {
        // Keeps only the latest callback.
        this.onCountdownFinished = onCountdownFinished;
        StartCoroutine(CountdownRoutine());
    }

    private IEnumerator CountdownRoutine()
    {
        coundownPanel.SetActive(true);
		// With a config value of 3, the routine shows 3, 2 and 1 one second apart, then invokes
		// the callback. A value of zero or less hides the panel and invokes the callback in the
		// same frame.
		count = Config.Instance.rewardedVideoWaitingSecs;
        while (count > 0)
        {
            coundownText.text = count.ToString();
            yield return new WaitForSeconds(1);
            count -= 1;
        }
        coundownPanel.SetActive(false);

        if (onCountdownFinished != null)
        {
            onCountdownFinished();
        }

        // Clearing the callback after invoking it keeps it from being reused by a later countdown.
        onCountdownFinished = null;
    }
}
