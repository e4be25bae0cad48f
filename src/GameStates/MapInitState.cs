/*
 * Returns the game to the map. It sets the level to the map stage and mode, resets play data,
 * hides AI rivals, activates build index 1, and shows the map with its collectables. With a
 * vehicle, the player is placed and moved to MapPlayState after mapInitIntroSecs. Without one,
 * only a clear shot of the spawn point is set and the state stays here. A banner ad is shown
 * unless the player has no-ads, and Exit hides it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GameStates
{
    public class MapInitState : BaseState
    {
        public MapInitState() { }

        public override void Enter()
        {
            base.Enter();

            game.level.stageID = StageID.Map;
            game.level.modeID = ModeID.Map;
            game.level.play.Init();

            // Rivals shown for a race are put away when the game comes back to the map.
            levelController.aiRivalsController.Hide();

            SceneManager.SetActiveScene(SceneManager.GetSceneByBuildIndex(1));

            levelController.ShowStageController(currentVehicleType, game.level.stageID);
            ((StageMapController)currentStageController).collectablesController.Show(game.collectableBoxesData, game.player.data.stateData.collectablesStateData);

            if (game.player.inventory.HasVehicles)
            {
                levelController.vehiclesController.Show(game.level.vehicleID, currentVehicleData, false);
                // Spawns at the first spawn point when no map spot is recorded. Otherwise it
                // spawns at the exit point of the last spot the player entered, which MapPlayState
                // stores.
                currentVehicleController.ToIdleState(
                    (game.player.data.stateData.mapSpotID == MapSpotID.None) ?
                    currentStageController.spawnPoints[0] : ((StageMapController)currentStageController).GetMapSpotControllerByMapSpotID(game.player.data.stateData.mapSpotID).exitPoint
                );
                CameraController.Instance.ToClearShotState(currentVehicleController.transform, currentStageController.cam);
                StartCoroutine(IntroRoutine());
            }
            else if (currentStageController != null && currentStageController.cam != null)
            {
                CameraController.Instance.ToClearShotState(currentStageController.spawnPoints[0], currentStageController.cam);
            }

            if (!game.player.data.userData.noAds)
            {
                AdSystem.Instance.ShowBanner();
            }
        }

        public override void Exit()
        {
            base.Exit();

            AdSystem.Instance.HideBanner();

            StopAllCoroutines();
        }

        private IEnumerator IntroRoutine()
        {
            yield return new WaitForSeconds(SingletonScriptableObject<Config>.Instance.mapInitIntroSecs);

            // The check skips the switch if the game has left this state during the wait.
            if (IsCurrentState)
            {
                ShowLevelScreen();
                gameController.ToMapPlayState();

                CameraController.Instance.ToFollowState(currentVehicleController.transform);
            }
        }
    }
}
