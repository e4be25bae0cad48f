/*
 * Results screen shown after a checkpoints run. Init routes the four buttons to static events.
 * Show(level, stageData) fills in the stage, track, license and checkpoint total, opens the
 * leaderboard and starts a countdown coroutine. The countdown hides the replay, level setup and
 * map buttons and ticks the continue label down once a second. It then restores the plain label
 * and the navigation buttons. Because the events are static, listeners hear clicks without holding
 * a reference to this screen.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CheckpointsCompleteScreenController : BaseMonoBehaviour
{
    const int CountdownSecs = 3;
    const string BaseText = "CONTINUE";

    [SerializeField]
    private Text stageDisplayNameText;

    [SerializeField]
    private Text trackDisplayNameText;

    [SerializeField]
    private Text licenseText;
    
    [SerializeField]
    private Text totalCheckpointsText;

    [SerializeField]
    private Image licenseIcon;

    [SerializeField]
    private Button continueButton;

    [SerializeField]
    private Text continueButtonText;

    [SerializeField]
    private Button replayButton;

    [SerializeField]
    private Button levelSetupButton;

    [SerializeField]
    private Button mapButton;
    
    public LeaderboardPanelController leaderboardPanelController;

    public delegate void LevelSetupButtonClickEventHandler();
    /// <summary>
    /// Each event starts with an empty delegate, so raising it with no subscribers does nothing
    /// instead of throwing.
    /// </summary>
    public static event LevelSetupButtonClickEventHandler LevelSetupButtonClickEvent = delegate {};

    public delegate void ReplayButtonClickEventHandler();
    public static event ReplayButtonClickEventHandler ReplayButtonClickEvent = delegate {};

    public delegate void MapButtonClickEventHandler();
    public static event MapButtonClickEventHandler MapButtonClickEvent = delegate {};

    public delegate void ContinueButtonClickEventHandler();
    public static event ContinueButtonClickEventHandler ContinueButtonClickEvent = delegate {};

    /// <summary>
    /// Init must run before any click can reach the events. Each call adds another listener, so
    /// calling it twice would raise each event twice per click.
    /// </summary>
    public override void Init()
    {
        base.Init();

        levelSetupButton.onClick.AddListener(delegate {LevelSetupButtonClickEvent();});
        replayButton.onClick.AddListener(delegate {ReplayButtonClickEvent();});
        mapButton.onClick.AddListener(delegate {MapButtonClickEvent();});

        continueButton.onClick.AddListener(delegate {ContinueButtonClickEvent();});
    }

    public void Show(Level level, StageData stageData)
    {
        Show();

        // Stage
        stageDisplayNameText.text = $"{stageData.displayName}";
        // The track is looked up in the stage by the level's track id, and the license by the
        // track's license id, so the level, stage and license data must agree.
        TrackData trackData = stageData.GetTrackDataByID(level.trackID);
        trackDisplayNameText.text = $"{trackData.displayName}";
        

        // License
        LicenseData licenseData = DataSystem.Instance.GetLicenseDataByID(trackData.licenseID);
        licenseText.text = $"{licenseData.displayName}";
        licenseIcon.sprite = licenseData.trackIcon;

        totalCheckpointsText.text = level.play.checkpointsData.totalCheckpoints.ToString();

        leaderboardPanelController.Show(level);

        StartCoroutine(ContinueButtonRoutine());
    }

    private IEnumerator ContinueButtonRoutine()
    {
        SetNavigationButtonsActive(false);

        // With CountdownSecs at 3, the label reads "CONTINUE 3", "CONTINUE 2", then "CONTINUE 1",
        // and the navigation buttons come back after three seconds.
        int count = CountdownSecs;
        while(count > 0)
        {
            SetContinueButtonActive(true, $"{BaseText} {count}");
            yield return new WaitForSeconds(1f);
            --count;
        }
        
        SetContinueButtonActive(true, $"{BaseText}");
        SetNavigationButtonsActive(true);
    }

    /// <summary>
    /// Toggles only the label's GameObject, not the button, so the continue button's own active
    /// state is left untouched here.
    /// </summary>
    private void SetContinueButtonActive(bool isActive, string text)
    {
        continueButtonText.gameObject.SetActive(isActive);
        continueButtonText.text = text;
    }

    private void SetNavigationButtonsActive(bool isActive)
    {
        replayButton.gameObject.SetActive(isActive);
        levelSetupButton.gameObject.SetActive(isActive);
        mapButton.gameObject.SetActive(isActive);
    }
    
}
