/*
 * Shows the results of a finished time trial. Enter idles the vehicle, shows the complete screen
 * with the level and stage data, and submits the high score, reloading the leaderboard when that
 * resolves. If the track-complete reward applies, it also grants the track's prize bundle and
 * notifies the player. Buttons lead to level setup, a replay of the level or the map; going to the
 * map also shows an interstitial to players without noAds.
 */
using System;
using UnityEngine;
using GameStates;

namespace GameStates
{
    public class TimeTrialCompleteState : BaseState
    {
        // BaseState
        public override void Enter()
        {
            base.Enter();

            ShowPlayerPanelController(PlayerPanelState.NoButtons);

            // Idles the vehicle so it stops driving under the results screen.
            currentVehicleController.ToIdleState();

            StageData stageData = DataSystem.Instance.GetStageDataByStageID(game.level.stageID);
            timeTrialCompleteScreenController.Show(game.level, stageData);

            // Both systems are started without waiting for each other; their failures are only
            // logged.
            ApplyTimeTrialHighScoreSystem();
            ApplyTimeTrialCompleteSystem();
        }

        public override void Exit()
        {
            base.Exit();

            timeTrialCompleteScreenController.Hide();
        }

        // Events
        public void OnLevelSetupButtonClickEvent()
        {
            gameController.ToLevelSetupState();
        }

        public void OnPlayAgainButtonClickEvent()
        {
            gameController.ToLevelInitState();
        }

        public void OnMapButtonClickEvent()
        {
            gameController.ToMapInitState();
            // The ad is requested after the move to the map has been started.
            ShowExitPromoPanel();
        }

        // Commands
        protected override void AddListeners()
        {
            base.AddListeners();

            TimeTrialCompleteScreenController.LevelSetupButtonClickEvent += OnLevelSetupButtonClickEvent;
            TimeTrialCompleteScreenController.PlayAgainButtonClickEvent += OnPlayAgainButtonClickEvent;
            TimeTrialCompleteScreenController.MapButtonClickEvent += OnMapButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            TimeTrialCompleteScreenController.LevelSetupButtonClickEvent -= OnLevelSetupButtonClickEvent;
            TimeTrialCompleteScreenController.PlayAgainButtonClickEvent -= OnPlayAgainButtonClickEvent;
            TimeTrialCompleteScreenController.MapButtonClickEvent -= OnMapButtonClickEvent;
        }

        // Private
        private void ApplyTimeTrialHighScoreSystem()
        {
            TimeTrialHighScoreSystem.Apply(game.player, game.level)
                .Then(() =>
                {
                    // The leaderboard reloads only once the score is stored, so it includes the
                    // new time.
                    timeTrialCompleteScreenController.leaderboardPanelController.Reload(game.level);
                })
                .Catch(ex =>
                {
                    Debug.LogException(new UnityException(ex.Message));
                });
        }

        private void ApplyTimeTrialCompleteSystem()
        {
            // The prize, its lookup and the notification all happen only when CanApply allows the
            // track-complete reward.
            if (TrackCompleteSystem.CanApply(game.player, game.level))
            {
                StageData stageData = DataSystem.Instance.GetStageDataByStageID(game.level.stageID);
                TrackData trackData = stageData.GetTrackDataByID(game.level.trackID);

                // The prize bundle is found by the string form of the track's trackCompletePrize.
                CatalogBundle catalogBundle = game.catalog.GetPrizeByID(trackData.trackCompletePrize.ToString());

                // The notification below does not wait for this grant; a failed grant is only
                // logged.
                TrackCompleteSystem.Apply(game.player, game.level, catalogBundle)
                    .Catch(ex =>
                    {
                        Debug.LogException(new UnityException(ex.Message));
                    });

                ModeData modeData = DataSystem.Instance.GetModeDataByID(game.level.modeID);

                // The title carries the mode's display name in upper case, and the description
                // carries the prize's currency amount.
                notificationsPanelController.Show(new Notification(MonoBehaviourSingleton<LocalizationSystem>.Instance.Localize("Notification.TrackComplete.Title", modeData.displayName.ToUpper()),
                                                  MonoBehaviourSingleton<LocalizationSystem>.Instance.Localize("Notification.TrackComplete.Description", catalogBundle.BundledCurrency.value.ToString())));
            }
        }

        private void ShowExitPromoPanel()
        {
            if (game.player.data.userData.noAds == false)
                MonoBehaviourSingleton<AdSystem>.Instance.ShowInterstitialVideo();
        }
    }
}
