/*
 * Pauses gameplay: entering shows the pause screen and idles the current vehicle, and exiting
 * hides the screen. While subscribed, each static PauseScreenController button event routes either
 * to a game controller state change or to a panel that opens without leaving this state.
 */
using UnityEngine;

namespace GameStates
{
    public class PauseState : BaseState
    {
        public PauseState() { }

        /**
		 * @return <code>void</code>
		 * 
		 * Executed once, when the state is entered.
		 * */
        public override void Enter()
        {
            base.Enter();

            pauseScreenController.Show();
            
            // The vehicle is only idled here and Exit leaves it as it is, so restoring it depends
            // on the state the game controller moves to next.
            currentVehicleController.ToIdleState();
        }

        /**
		 * @return <code>void</code>
		 * 
		 * Executed once, when the state is exited.
		 * */
        public override void Exit()
        {
            base.Exit();

            // Only the pause screen is hidden; settings or controller panels opened from here are
            // not closed by Exit.
            pauseScreenController.Hide();
        }

        public void OnContinueButtonClickEvent()
        {
            gameController.ToContinueState();
        }

        public void OnRestartButtonClickEvent()
        {
            gameController.ToLevelInitState();
        }

        /// <summary>
        /// Opens over the pause screen without a state change, so the pause state stays active.
        /// </summary>
        public void OnSettingsButtonClickEvent()
        {
            settingsPanelController.Show();
        }

        public void OnControllerButtonClickEvent()
        {
            controllerSelectionPanelController.Show();
        }

        public void OnExitButtonClickEvent()
        {
            // The ad call comes first, then the vehicle is disabled before the game controller
            // moves to map initialisation.
            ShowExitPromoPanel();

            currentVehicleController.ToDisableState();
            gameController.ToMapInitState();
        }

        public void OnLevelSetupButtonClickEvent()
        {
            gameController.ToLevelSetupState();
        }

        #region Listeners

        protected override void AddListeners()
        {
            base.AddListeners();

            // These are static events, so each handler added here must be removed in
            // RemoveListeners or the event keeps a reference to this instance and keeps calling
            // it.
            PauseScreenController.ContinueButtonClickEvent += OnContinueButtonClickEvent;
            PauseScreenController.RestartButtonClickEvent += OnRestartButtonClickEvent;
            PauseScreenController.SettingsButtonClickEvent += OnSettingsButtonClickEvent;
            PauseScreenController.ControllerButtonClickEvent += OnControllerButtonClickEvent;
            PauseScreenController.ExitButtonClickEvent += OnExitButtonClickEvent;
            PauseScreenController.LevelSetupButtonClickEvent += OnLevelSetupButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            PauseScreenController.ContinueButtonClickEvent -= OnContinueButtonClickEvent;
            PauseScreenController.RestartButtonClickEvent -= OnRestartButtonClickEvent;
            PauseScreenController.SettingsButtonClickEvent -= OnSettingsButtonClickEvent;
            PauseScreenController.ControllerButtonClickEvent -= OnControllerButtonClickEvent;
            PauseScreenController.ExitButtonClickEvent -= OnExitButtonClickEvent;
            PauseScreenController.LevelSetupButtonClickEvent -= OnLevelSetupButtonClickEvent;
        }

        #endregion

        #region helper methods

        void ShowExitPromoPanel()
        {
            // Players whose noAds flag is set leave without the interstitial video.
            if (!game.player.data.userData.noAds)
            {
                MonoBehaviourSingleton<AdSystem>.Instance.ShowInterstitialVideo();
            }
        }

        #endregion
    }
}
