/*
 * Loading screen whose skip button raises a static SkipButtonClickEvent. Show always starts with
 * the button hidden, and the caller reveals it later through ShowSkipButton.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LevelLoadScreenController : BaseMonoBehaviour
{
    [SerializeField]
    private Button skipButton;

    public delegate void SkipButtonClickEventHandler();
    public static event SkipButtonClickEventHandler SkipButtonClickEvent = delegate {};

    public override void Init()
    {
        base.Init();

        // The event starts as an empty delegate, so a click with no subscribers is harmless.
        skipButton.onClick.AddListener(delegate {SkipButtonClickEvent();});
    }

    public void Show(Level level)
    {
        Show();

        HideSkipButton();
    }

   public void ShowSkipButton()
    {
        skipButton.gameObject.SetActive(true);
    }

    public void HideSkipButton()
    {
        skipButton.gameObject.SetActive(false);
    }
}
