/*
 * Runs the screen where the player picks a track and mode for a stage before racing. Enter loads
 * the stage data for game.level.stageID, defaults the track and mode to that stage's first
 * entries, and shows the setup screen. The click handlers then rewrite game.level and refresh part
 * or all of the screen. Play charges a battery toll against the current vehicle's stats and fades
 * to LevelLoadState, or offers a trip to the garage through a notification when the toll can't be
 * paid. Each event subscribed in AddListeners is unsubscribed in RemoveListeners.
 */
using System.Linq;

namespace GameStates
{
    public class LevelSetupState : BaseState
    {
        /// <summary>
        /// Cached in Enter so the track-selection handler can redraw the screen with the same stage
        /// data without fetching it again.
        /// </summary>
        private StageData stageData;

        public override void Enter()
        {
            base.Enter();

            // Precondition: game.level.stageID must already be set, as the map's racing and
            // off-road buttons do. The stage must also have at least one track and one mode, since
            // First throws on an empty sequence.
            stageData = DataSystem.Instance.GetStageDataByStageID(game.level.stageID);
            game.level.trackID = stageData.tracks.First().id; // First is main Track ID
            game.level.modeID = stageData.modes.First(); // First is main Mode ID

            ShowPlayerPanelController(PlayerPanelState.Menus);

            levelSetupScreenController.Show(game.level, game.player, stageData);

            // The banner is shown only for players without noAds.
            if (!game.player.data.userData.noAds)
            {
                AdSystem.Instance.ShowBanner();
            }
        }

        public override void Exit()
        {
            base.Exit();

            levelSetupScreenController.Hide();

            // Hidden whatever branch Enter took, so the banner never outlives this state.
            AdSystem.Instance.HideBanner();
        }

        public void OnReturnButtonClickEvent()
        {
            // The interstitial is requested before the move to the map, and is skipped for noAds
            // players.
            ShowExitPromoPanel();

            gameController.ToMapInitState();
        }

        public void OnTrackPanelSelectButtonClickEvent(TrackID trackID)
        {
            game.level.trackID = trackID;
            // A track change calls the full Show again with the cached stageData, while a mode
            // change below only refreshes the leaderboard panel.
            levelSetupScreenController.Show(game.level, game.player, stageData);
        }

        public void OnModeButtonClickEvent(ModeID modeID)
        {
            game.level.modeID = modeID;
            levelSetupScreenController.ShowLeaderboardPanel(game.level);
        }

        public void OnPlayButtonClickEvent()
        {
            // Apply runs only after CanApply passes, and the toll is taken before the transition
            // starts.
            if (TrackBatteryTollSystem.CanApply(currentVehicleData.stats))
            {
                TrackBatteryTollSystem.Apply(currentVehicleData.stats);

                // Fades out over 0.5 seconds into LevelLoadState; the target state is named by its
                // type's full name string.
                gameController.ToTransitionState(new TransitionData(TransitionType.FadeOut, typeof(LevelLoadState).ToString(), 0.5f, true));
            }
            else
            {
                // Nothing is charged on this path; accepting the notification takes the player to
                // the garage init state.
                notificationsPanelController.Show(new Notification(LocalizationSystem.Instance.Localize("Notification.LowBattery.Title"), LocalizationSystem.Instance.Localize("Notification.LowBattery.Content"), () => gameController.ToGarageInitState()));
            }
        }

        public void OnUnlockButtonClickEvent()
        {
            gameController.ToIAPsState();
        }

        protected override void AddListeners()
        {
            base.AddListeners();

            LevelSetupScreenController.PlayButtonClickEvent += OnPlayButtonClickEvent;
            TrackPanelController.SelectButtonClickEvent += OnTrackPanelSelectButtonClickEvent;
            TrackPanelController.ModeButtonClickEvent += OnModeButtonClickEvent;
            TrackPanelController.UnlockButtonClickEvent += OnUnlockButtonClickEvent;
            PlayerPanelController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            LevelSetupScreenController.PlayButtonClickEvent -= OnPlayButtonClickEvent;
            TrackPanelController.SelectButtonClickEvent -= OnTrackPanelSelectButtonClickEvent;
            TrackPanelController.ModeButtonClickEvent -= OnModeButtonClickEvent;
            TrackPanelController.UnlockButtonClickEvent -= OnUnlockButtonClickEvent;
            PlayerPanelController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
        }

        private void ShowExitPromoPanel()
        {
            if (!game.player.data.userData.noAds)
            {
                AdSystem.Instance.ShowInterstitialVideo();
            }
        }
    }
}
