/*
 * Title screen with two panels shown one at a time: the title panel with a play button, and a
 * no-connection panel with a retry button. Both buttons raise static events, and Init starts with
 * both panels hidden.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TitleScreenController : BaseMonoBehaviour
{
    [SerializeField]
    private GameObject noConnectionPanel;

    [SerializeField]
    private Button tryToConnectButton;

    [SerializeField]
    private GameObject titlePanel;

    [SerializeField]
    private Button playButton;

    public delegate void TryToConnectButtonClickEventHandler();
    public static event TryToConnectButtonClickEventHandler TryToConnectButtonClickEvent = delegate { };

    public delegate void PlayButtonClickEventHandler();
    public static event PlayButtonClickEventHandler PlayButtonClickEvent = delegate { };

    public override void Init()
    {
        base.Init();

        tryToConnectButton.onClick.AddListener(delegate {TryToConnectButtonClickEvent();});
        playButton.onClick.AddListener(delegate {PlayButtonClickEvent();});

        HideAll();
    }

    public override void Show()
    {
        // Activates only when inactive and leaves both panels as they are.
        if (!IsActive)
        {
            base.Show();
        }
    }

    public void ShowTitlePanel()
    {
        // Calls base.Show directly rather than the guarded override, then hides both panels so
        // only the requested one ends up visible.
        base.Show();

        HideAll();

        titlePanel.SetActive(true);
    }

    public void ShowNoConnectionPanel()
    {
        base.Show();

        HideAll();

        noConnectionPanel.SetActive(true);
    }

    public override void Hide()
    {
        base.Hide();
        
        HideAll();
    }

    private void HideAll()
    {
        titlePanel.SetActive(false);
        noConnectionPanel.SetActive(false);
    }
}
