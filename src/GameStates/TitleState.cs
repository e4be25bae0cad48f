/*
 * Shows the title screen and, on entry, resets the world to the map scene. Enter unloads the last
 * stage scene if one is loaded, may show the rate-us prompt, and shows the title panel. It then
 * sets the level to the map stage and places the player's vehicle on it. The play button moves to
 * the map init state.
 */
using Facebook.Unity;
using UnityEngine.SceneManagement;

namespace GameStates
{
    public class TitleState : BaseState
    {
        /// <summary>
        /// Build index of the map scene; it both guards the unload and makes the map the active
        /// scene.
        /// </summary>
        private const int MapSceneBuildIndex = 1;

        public override void Enter()
        {
            base.Enter();

            // Must run before InitMap, which overwrites game.level.stageID with the map; the
            // unload relies on the previous stage ID.
            UnloadCurrentStageScene();

            ShowPromoPanels();

            titleScreenController.ShowTitlePanel();

            InitMap();
        }

        public override void Exit()
        {
            base.Exit();

            titleScreenController.Hide();
        }

        public void OnPlayButtonClickEvent()
        {
            gameController.ToMapInitState();
        }

        protected override void AddListeners()
        {
            base.AddListeners();

            TitleScreenController.PlayButtonClickEvent += OnPlayButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            TitleScreenController.PlayButtonClickEvent -= OnPlayButtonClickEvent;
        }

        private void UnloadCurrentStageScene()
        {
            // Nothing is unloaded when no stage controller exists or the map is already the active
            // scene.
            if (currentStageController == null || SceneManager.GetActiveScene().buildIndex == MapSceneBuildIndex)
            {
                return;
            }

            // Each stage scene is taken to sit one build index past its StageID value, so a
            // StageID with value 2 unloads build index 3.
            SceneManager.UnloadSceneAsync((int)game.level.stageID + 1);
            // Unregistering also hides that stage controller and drops it from LevelController's
            // list.
            levelController.UnRegisterStageController(game.level.stageID);
        }

        private void ShowPromoPanels()
        {
            if (rateUsPanelController.HasEventPrompt)
            {
                rateUsPanelController.Show();
            }
        }

        private void InitMap()
        {
            game.level.stageID = StageID.Map;
            game.level.modeID = ModeID.Map;
            // The play data is re-initialised along with the stage and mode so the map starts
            // fresh.
            game.level.play.Init();

            SceneManager.SetActiveScene(SceneManager.GetSceneByBuildIndex(MapSceneBuildIndex));

            levelController.ShowStageController(currentVehicleType, game.level.stageID);

            // With no owned vehicle, the map is shown but no car is placed.
            if (game.player.inventory.HasVehicles)
            {
                levelController.vehiclesController.Show(game.level.vehicleID, currentVehicleData);
                // Spot ID None places the vehicle at the map's first spawn point, and any other spot
                // at that spot's exit point. The cast requires the current stage controller to be
                // a StageMapController.
                currentVehicleController.ToIdleState((game.player.data.stateData.mapSpotID == MapSpotID.None) ? currentStageController.spawnPoints[0] : (currentStageController as StageMapController).GetMapSpotControllerByMapSpotID(game.player.data.stateData.mapSpotID).exitPoint);
            }
        }
    }
}
