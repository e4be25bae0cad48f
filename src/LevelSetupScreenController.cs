using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Race setup for one stage: its tracks (each a TrackPanelController drawn from a template), the
/// leaderboard of the chosen track and mode, the rivals toggle and the play button.
/// </summary>
public class LevelSetupScreenController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    private Text stageDisplayNameText;
    [SerializeField]
    private TrackPanelController trackPanelPrefab;
    [SerializeField]
    private Transform trackPanelsContainer;
    [SerializeField]
    private LeaderboardPanelController leaderboardPanelController;
    /// <summary>
    /// Two toggles: rivals off (index 0) and on (index 1).
    /// </summary>
    [SerializeField]
    private ToggleGroupController rivalsToggleGroupController;
    [SerializeField]
    private Button playButton;

    public delegate void PlayButtonClickEventHandler();
    public static event PlayButtonClickEventHandler PlayButtonClickEvent = delegate { };

    private List<TrackPanelController> trackPanelControllers = new List<TrackPanelController>();
    private Level level;
    #endregion

    #region METHODS
    public override void Init()
    {
        base.Init();

        playButton.onClick.AddListener(() => PlayButtonClickEvent());
        rivalsToggleGroupController.Init(index => level.SetAIRivals(index));
    }

    public void Show(Level level, Player player, StageData stageData)
    {
        base.Show();

        this.level = level;

        stageDisplayNameText.text = stageData.displayName;

        ShowTrackPanels(level, player, stageData);

        // A track whose licence the player lacks offers unlock instead of play.
        SetPlayButtonActive(!IsLocked(stageData.GetTrackDataByID(level.trackID), player));

        rivalsToggleGroupController.Show(level.aiRivals ? 1 : 0);

        ShowLeaderboardPanel(level);
    }

    public void SetPlayButtonActive(bool isActive)
    {
        playButton.gameObject.SetActive(isActive);
    }

    public void ShowLeaderboardPanel(Level level)
    {
        leaderboardPanelController.Show(level);
    }

    private void ShowTrackPanels(Level level, Player player, StageData stageData)
    {
        for (int i = 0; i < stageData.tracks.Count; i++)
        {
            if (i == trackPanelControllers.Count)
            {
                TrackPanelController trackPanelController = Instantiate(trackPanelPrefab.gameObject, trackPanelsContainer).GetComponent<TrackPanelController>();
                trackPanelController.Init();
                trackPanelControllers.Add(trackPanelController);
            }

            trackPanelControllers[i].Show(stageData.tracks[i], stageData.modes, level, IsLocked(stageData.tracks[i], player));
        }

        for (int i = stageData.tracks.Count; i < trackPanelControllers.Count; i++)
        {
            trackPanelControllers[i].Hide();
        }
    }

    /// <summary>
    /// The player holds a licence once their XP reaches the licence's XP.
    /// </summary>
    private bool IsLocked(TrackData trackData, Player player)
    {
        return DataSystem.Instance.GetLicenseDataByID(trackData.licenseID).xp > player.currencies.xp.value;
    }
    #endregion
}
