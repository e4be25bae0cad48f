/*
 * Drives the world map menu. Enter shows the player panel and the map screen with the more-games
 * data, idles the current vehicle and shows a banner unless ads are off, and Exit hides the banner
 * and the screen. Most button handlers start transitions to other states by type name, and the
 * racing and off-road buttons also record which stage LevelSetupState will load. Return closes an
 * open settings or controller panel first and leaves the map menu only when neither is open.
 */
namespace GameStates
{
    public class MapState : BaseState
    {
        public override void Enter()
        {
            base.Enter();

            ShowPlayerPanelController(PlayerPanelState.Menus);

            mapScreenController.Show(game.player, game.publisherData.moreGamesPanelData);

            // Puts the current vehicle into its idle state while the menu covers the map.
            currentVehicleController.ToIdleState();

            if (!game.player.data.userData.noAds)
            {
                AdSystem.Instance.ShowBanner();
            }
        }

        public override void Exit()
        {
            base.Exit();

            AdSystem.Instance.HideBanner();

            mapScreenController.Hide();
        }

        public void OnReturnButtonClickEvent()
        {
            // Settings is checked before the controller panel, so if both were open one press
            // closes settings only and a second press closes the other.
            if (settingsPanelController.IsActive)
            {
                settingsPanelController.Hide();
            }
            else if (controllerSelectionPanelController.IsActive)
            {
                controllerSelectionPanelController.Hide();
            }
            else
            {
                // With no panel open, return moves to the map play state.
                gameController.ToMapPlayState();
            }
        }

        public void OnGarageButtonClickEvent()
        {
            // Uses the shorter TransitionData form, leaving the remaining arguments to that
            // constructor.
            gameController.ToTransitionState(new TransitionData(TransitionType.FadeOut, typeof(GarageInitState).ToString()));
        }

        public void OnRacingButtonClickEvent()
        {
            gameController.ToTransitionState(new TransitionData(TransitionType.FadeInFadeOut, typeof(LevelSetupState).ToString()));
            // The stage is recorded right after the transition is requested. LevelSetupState.Enter
            // reads game.level.stageID to fetch its stage data, so the value must be in place by
            // the time that state enters.
            game.level.stageID = StageID.RacingTrack;
        }

        public void OnOffRoadButtonClickEvent()
        {
            gameController.ToTransitionState(new TransitionData(TransitionType.FadeInFadeOut, typeof(LevelSetupState).ToString()));
            // Same pattern as the racing button, selecting the off-road stage.
            game.level.stageID = StageID.OffRoadTrack;
        }

        public void OnSettingsButtonClickEvent()
        {
            settingsPanelController.Show();
        }

        public void OnStoreButtonClickEvent()
        {
            gameController.ToTransitionState(new TransitionData(TransitionType.FadeInFadeOut, typeof(RCShopState).ToString()));
        }

        public void OnControllerButtonClickEvent()
        {
            controllerSelectionPanelController.Show();
        }

        protected override void AddListeners()
        {
            base.AddListeners();

            // Both the player panel's and the map screen's return events go to the same handler.
            PlayerPanelController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
            MapScreenController.ReturnButtonClickEvent += OnReturnButtonClickEvent;
            MapScreenController.GarageButtonClickEvent += OnGarageButtonClickEvent;
            MapScreenController.RacingButtonClickEvent += OnRacingButtonClickEvent;
            MapScreenController.OffRoadButtonClickEvent += OnOffRoadButtonClickEvent;
            MapScreenController.SettingsButtonClickEvent += OnSettingsButtonClickEvent;
            MapScreenController.ControllerButtonClickEvent += OnControllerButtonClickEvent;
            MapScreenController.StoreButtonClickEvent += OnStoreButtonClickEvent;
            MapScreenController.FreeCoinsButtonClickEvent += OnFreeCoinsButtonClickEvent;
            MapScreenController.RateUsButtonClickEvent += OnRateUsButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            // Mirrors AddListeners one for one. These are class-level events, so any handler left
            // subscribed would keep firing after the map state is left.
            PlayerPanelController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
            MapScreenController.ReturnButtonClickEvent -= OnReturnButtonClickEvent;
            MapScreenController.GarageButtonClickEvent -= OnGarageButtonClickEvent;
            MapScreenController.RacingButtonClickEvent -= OnRacingButtonClickEvent;
            MapScreenController.OffRoadButtonClickEvent -= OnOffRoadButtonClickEvent;
            MapScreenController.SettingsButtonClickEvent -= OnSettingsButtonClickEvent;
            MapScreenController.ControllerButtonClickEvent -= OnControllerButtonClickEvent;
            MapScreenController.StoreButtonClickEvent -= OnStoreButtonClickEvent;
            MapScreenController.FreeCoinsButtonClickEvent -= OnFreeCoinsButtonClickEvent;
            MapScreenController.RateUsButtonClickEvent -= OnRateUsButtonClickEvent;
        }
    }
}
