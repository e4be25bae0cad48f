/*
 * Each button only raises a static event, so what a click does is set by whoever listens
 * elsewhere. Init wires the buttons once, and Show then fills the texts from the level's finished
 * play, the stage's track data and the track's licence data, and passes the level on to the
 * leaderboard panel.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Results screen for time trial: stage, track and licence, the total and best lap times, and the
/// track's leaderboard, with level setup, play again and map buttons.
/// </summary>
public class TimeTrialCompleteScreenController : BaseMonoBehaviour
{
    [SerializeField]
    private Text stageDisplayNameText;

    [SerializeField]
    private Text trackDisplayNameText;

    [SerializeField]
    private Text licenseText;

    [SerializeField]
    private Image licenseIcon;

    [SerializeField]
    private Text totalTimeText;

    [SerializeField]
    private Text bestLapTimeText;

    [SerializeField]
    private Button levelSetupButton;

    [SerializeField]
    private Button playAgainButton;

    [SerializeField]
    private Button mapButton;

    public LeaderboardPanelController leaderboardPanelController;

    public delegate void LevelSetupButtonClickEventHandler();
    /// <summary>
    /// Each event starts with an empty handler, so a click raises it safely with no subscriber.
    /// Being static, one subscription serves every instance of the screen.
    /// </summary>
    public static event LevelSetupButtonClickEventHandler LevelSetupButtonClickEvent = delegate {};

    public delegate void PlayAgainButtonClickEventHandler();
    public static event PlayAgainButtonClickEventHandler PlayAgainButtonClickEvent = delegate {};

    public delegate void MapButtonClickEventHandler();
    public static event MapButtonClickEventHandler MapButtonClickEvent = delegate {};

    public override void Init()
    {
        base.Init();

        // AddListener adds to what is already there, so calling Init again would raise each event
        // twice per click.
        levelSetupButton.onClick.AddListener(delegate {LevelSetupButtonClickEvent();});
        playAgainButton.onClick.AddListener(delegate {PlayAgainButtonClickEvent();});
        mapButton.onClick.AddListener(delegate {MapButtonClickEvent();});
    }

    public void Show(Level level, StageData stageData)
    {
        Show();

        stageDisplayNameText.text = stageData.displayName;
        TrackData trackData = stageData.GetTrackDataByID(level.trackID);
        trackDisplayNameText.text = trackData.displayName;

        LicenseData licenseData = DataSystem.Instance.GetLicenseDataByID(trackData.licenseID);
        licenseText.text = licenseData.displayName;
        licenseIcon.sprite = licenseData.trackIcon;

        // Lap times are kept in milliseconds.
        totalTimeText.text = MagnitudeUtility.DisplayMillis(level.play.timeTrialData.TotalTime);
        // Linq's Min picks the fastest lap, so the play needs at least one lap time.
        bestLapTimeText.text = MagnitudeUtility.DisplayMillis(level.play.timeTrialData.lapTimes.Min());

        leaderboardPanelController.Show(level);
    }
}
