using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts a number text from the value it shows to a new value over a short time, so a changed
/// amount (coins, wrenches) visibly rolls to its new value.
/// </summary>
public class TextAnimationBehaviour : MonoBehaviour
{
    [SerializeField]
    private Text text;

    [SerializeField]
    private float animationSecs = 0.5f;

    public void Show(int value)
    {
        int initialValue;

        // An inactive object cannot run the count, and a text that is not a number has no start
        // value: both show the new value at once.
        if (!gameObject.activeInHierarchy || !int.TryParse(text.text, out initialValue))
        {
            text.text = value.ToString();
            return;
        }

        StopAllCoroutines();
        StartCoroutine(CountRoutine(initialValue, value));
    }

    private IEnumerator CountRoutine(int initialValue, int finalValue)
    {
        float elapsedSecs = 0f;

        while (elapsedSecs < animationSecs)
        {
            yield return null;

            elapsedSecs += Time.deltaTime;
            text.text = Mathf.RoundToInt(Mathf.Lerp(initialValue, finalValue, elapsedSecs / animationSecs)).ToString();
        }

        text.text = finalValue.ToString();
    }
}
