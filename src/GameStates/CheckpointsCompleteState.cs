/*
 * End screen of a checkpoints run. Enter idles the vehicle, shows the results screen with the
 * level and its stage data, and then runs the high-score and track-complete systems. Both systems
 * return promise-style results whose failures are only logged as exceptions. The screen's four
 * buttons lead back to level setup, restart the level, return to the map after an optional
 * interstitial ad, or continue the run after a rewarded video.
 */
using System;
using Facebook.Unity;
using UnityEngine;

namespace GameStates
{
    public class CheckpointsCompleteState : BaseState
    {
        public CheckpointsCompleteState() { }

        public override void Enter()
        {
            base.Enter();

            ShowPlayerPanelController(PlayerPanelState.NoButtons);
            currentVehicleController.ToIdleState();
            checkpointsCompleteScreenController.Show(game.level, DataSystem.Instance.GetStageDataByStageID(game.level.stageID));
            ApplyCheckpointsHighScoreSystem();
            ApplyTrackCompleteSystem();
        }

        public override void Exit()
        {
            base.Exit();

            checkpointsCompleteScreenController.Hide();
        }

        // Event handlers
        public void OnLevelSetupButtonClickEvent()
        {
            gameController.ToLevelSetupState();
        }

        public void OnReplayButtonClickEvent()
        {
            // Goes straight to LevelInitState without passing through LevelLoadState. That state
            // resets the play data and puts the vehicle back at the first spawn point.
            gameController.ToLevelInitState();
        }

        public void OnMapButtonClickEvent()
        {
            ShowExitPromoPanel();
            gameController.ToMapInitState();
        }

        public void OnContinueButtonClickEvent()
        {
            // The game moves to ContinueState only through the rewarded video's first callback; no
            // second callback is given.
            AdSystem.Instance.ShowRewardedVideo(gameController.ToContinueState,null);
        }

        protected override void AddListeners()
        {
            base.AddListeners();

            CheckpointsCompleteScreenController.LevelSetupButtonClickEvent += OnLevelSetupButtonClickEvent;
            CheckpointsCompleteScreenController.ReplayButtonClickEvent += OnReplayButtonClickEvent;
            CheckpointsCompleteScreenController.MapButtonClickEvent += OnMapButtonClickEvent;
            CheckpointsCompleteScreenController.ContinueButtonClickEvent += OnContinueButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            CheckpointsCompleteScreenController.LevelSetupButtonClickEvent -= OnLevelSetupButtonClickEvent;
            CheckpointsCompleteScreenController.ReplayButtonClickEvent -= OnReplayButtonClickEvent;
            CheckpointsCompleteScreenController.MapButtonClickEvent -= OnMapButtonClickEvent;
            CheckpointsCompleteScreenController.ContinueButtonClickEvent -= OnContinueButtonClickEvent;
        }

        private void ApplyCheckpointsHighScoreSystem()
        {
            if (CheckpointsHighScoreSystem.CanApply(game.player, game.level))
            {
                // On success the leaderboard panel is reloaded for this level. An error message is
                // wrapped in a UnityException and logged.
                CheckpointsHighScoreSystem.Apply(game.player, game.level).
                Then(() =>
                {
                    checkpointsCompleteScreenController.leaderboardPanelController.Reload(game.level);                    
                }).
                Catch((ex) =>
                {
                    Debug.LogException(new UnityException(ex.Message));
                });
            }
        }

        private void ApplyTrackCompleteSystem()
        {
            if (TrackCompleteSystem.CanApply(game.player, game.level))
            {
                // The prize is looked up by the string form of the current track's
                // trackCompletePrize, taken from the stage data.
                CatalogBundle prize = game.catalog.GetPrizeByID(
                    DataSystem.Instance.GetStageDataByStageID(game.level.stageID).GetTrackDataByID(game.level.trackID).trackCompletePrize.ToString()
                );
                TrackCompleteSystem.Apply(game.player, game.level, prize).
                Catch((ex) =>
                {
                    Debug.LogException(new UnityException(ex.Message));
                });
				// The notification does not wait for Apply's result. Its title is localized with
				// the mode's display name in upper case. Its text key is built from the prize id.
				ModeData modeData = DataSystem.Instance.GetModeDataByID(game.level.modeID);
				notificationsPanelController.Show(
					new Notification(
						LocalizationSystem.Instance.Localize("Notification.TrackComplete.Title",modeData.displayName.ToUpper()),
						LocalizationSystem.Instance.Localize("Prize."+prize.id+".Description")
					)
				);
            }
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
