/*
 * Plays one tutorial scene. Enter initialises the scene held in tutorialScene and shows the
 * tutorial panel, a player panel without buttons, and the screen for the scene's location. Exit
 * logs an analytics event, hides those screens and clears the scene. Each continue press reshows
 * the panel until the scene reports it is finished, then ToNextState moves to the state for the
 * scene's exit location, setting the garage screen's panel first for garage exits.
 */
namespace GameStates
{
    public class TutorialState : BaseState
    {
        /// <summary>
        /// Must be assigned before the state is entered; Exit clears it, so every later entry needs
        /// a new scene.
        /// </summary>
        public TutorialScene tutorialScene;

        public override void Enter()
        {
            base.Enter();

            // With no scene, Enter stops after the base call and shows nothing.
            if (tutorialScene == null)
            {
                return;
            }

            // For this scene ID, the local data backup is applied to the player before the scene
            // initialises.
            if (tutorialScene.sceneID == TutorialSceneID.PreviousVersionPlayerTutorialComplete)
            {
                LocalDataBackupSystem.Apply(game.player);
            }

            tutorialScene.Init();

            tutorialPanelController.Show(tutorialScene);

            ShowTutorialSceneScreens();
        }

        public override void Exit()
        {
            base.Exit();

            // Guarded because Enter may have run without a scene.
            if (tutorialScene != null)
                AnalyticsSystem.LogEvent("tutorial_scene_finished", "scene_id", tutorialScene.sceneID.ToString());

            tutorialPanelController.Hide();

            HideTutorialSceneScreens();

            tutorialScene = null;
        }

        public void OnContinueButtonClickEvent()
        {
            // Dereferences tutorialScene, so it needs a scene to be active.
            if (!tutorialScene.IsFinished)
            {
                tutorialPanelController.Show(tutorialScene);
            }
            else
            {
                ToNextState(tutorialScene);
            }
        }

        public void ToNextState(TutorialScene tutorialScene)
        {
            switch (tutorialScene.exitLocationID)
            {
                case TutorialLocationID.GarageRecharges:
                    // The garage screen state is set before the transition so the garage opens on
                    // the matching panel. The three panel exits go to the garage state, while the
                    // plain Garage exit goes through the garage init state.
                    garageScreenController.currentScreenState = GarageScreenState.RechargesPanel;
                    gameController.ToGarageState();
                    break;
                case TutorialLocationID.GarageCustomizations:
                    garageScreenController.currentScreenState = GarageScreenState.CustomizationsPanel;
                    gameController.ToGarageState();
                    break;
                case TutorialLocationID.GarageUpgrades:
                    garageScreenController.currentScreenState = GarageScreenState.UpgradesPanel;
                    gameController.ToGarageState();
                    break;
                case TutorialLocationID.Garage:
                    garageScreenController.currentScreenState = GarageScreenState.VehicleSelectionPanel;
                    gameController.ToGarageInitState();
                    break;
                case TutorialLocationID.RCShop:
                    gameController.ToRCShopState();
                    break;
                case TutorialLocationID.Map:
                    gameController.ToMapInitState();
                    break;
                default:
                    // Any other exit location, the map excepted, returns to the previous state.
                    gameController.ToPreviousState();
                    break;
            }
        }

        protected override void AddListeners()
        {
            base.AddListeners();

            TutorialPanelController.ContinueButtonClickEvent += OnContinueButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            TutorialPanelController.ContinueButtonClickEvent -= OnContinueButtonClickEvent;
        }

        private void ShowTutorialSceneScreens()
        {
            // The player panel is shown without buttons during a tutorial.
            ShowPlayerPanelController(PlayerPanelState.NoButtons);

            // Map and any other location show no extra screen. The shop is shown here without the
            // catalog and player arguments used elsewhere.
            switch (tutorialScene.locationID)
            {
                case TutorialLocationID.GarageRecharges:
                    garageScreenController.Show();
                    break;
                case TutorialLocationID.GarageCustomizations:
                    garageScreenController.Show();
                    break;
                case TutorialLocationID.GarageUpgrades:
                    garageScreenController.Show();
                    break;
                case TutorialLocationID.Garage:
                    garageScreenController.Show();
                    break;
                case TutorialLocationID.RCShop:
                    rcShopScreenController.Show();
                    break;
                default:
                    break;
            }
        }

        private void HideTutorialSceneScreens()
        {
            // The garage and shop screens are hidden, whichever one was shown, and the player panel
            // with them.
            garageScreenController.Hide();
            rcShopScreenController.Hide();
            playerPanelController.Hide();
        }
    }
}
