/*
 * Moves the level to the garage stage, loads that stage's scene additively if no stage controller
 * for it exists yet, and then plays a short camera dolly intro before handing control to the
 * garage state. Enter starts LoadSceneRoutine. That routine waits for the scene and its stage
 * controller, makes the scene active and then starts IntroRoutine. IntroRoutine shows the stage
 * and vehicle and moves the tracked dolly for introTime seconds. It then switches the garage
 * screen to vehicle selection and calls ToGarageState.
 */
using System.Collections;
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameStates;

namespace GameStates
{
    public class GarageInitState : BaseState
    {
        // Serialized Fields
        [SerializeField]
        private float introTime = 1.0f;
        [SerializeField]
        private float dollySpeed = 0.05f;

        // BaseState
        public override void Enter()
        {
            base.Enter();

            // Must be set before the coroutine starts, because LoadSceneRoutine derives the build
            // index from this stage ID.
            game.level.stageID = StageID.Garage;

            StartCoroutine(LoadSceneRoutine());

            playerPanelController.Hide();
        }

        public override void Exit()
        {
            base.Exit();
        }

        // Private
        private IEnumerator LoadSceneRoutine()
        {
            // Build index is the stage ID's integer value plus one, so a value of 2 loads build
            // index 3.
            int sceneIndex = ((int)game.level.stageID) + 1;

            // A registered stage controller means the scene is already loaded, so loading is
            // skipped.
            if (levelController.GetStageControllerByStageID(game.level.stageID) == null)
            {
                // Load new scene.
                AsyncOperation async = SceneManager.LoadSceneAsync(sceneIndex, LoadSceneMode.Additive);

                // Don't let the Scene activate until async.allowSceneActivation = true
                async.allowSceneActivation = false;

                // Waits until the asynchronous scene fully loads.
                while (async.progress < 0.9f)
                {
                    // Unity holds progress at 0.9 while allowSceneActivation is false, so this
                    // loop ends once loading is done but before activation.
                    yield return new WaitForSeconds(Time.deltaTime);
                }

                // Loads the scene.
                async.allowSceneActivation = true;
            }

            // Waits until the scene is fully loaded.
            while (levelController.GetStageControllerByStageID(game.level.stageID) == null)
            {
                // The stage controller only appears after activation; this loop also runs when no
                // load was started.
                yield return new WaitForSeconds(Time.deltaTime);
            }

            // Sets the current scene as active scene.
            SceneManager.SetActiveScene(SceneManager.GetSceneByBuildIndex(sceneIndex));

            // The intro starts only after the stage scene is active, so its stage controller and
            // spawn points exist.
            StartCoroutine(IntroRoutine());
        }

        private IEnumerator IntroRoutine()
        {
            loaderController.Hide();

            levelController.ShowStageController(currentVehicleType, game.level.stageID);

            levelController.vehiclesController.Show(game.level.vehicleID, currentVehicleData, false);

            currentVehicleController.ToDisableState();
            // Needs at least one spawn point on the stage controller.
            currentVehicleController.ToIdleState(currentStageController.spawnPoints[0]);

            CameraController.Instance.ToFollowState(currentVehicleController.transform);

            CinemachineTrackedDolly cam = (currentStageController.cam as CinemachineVirtualCamera).GetCinemachineComponent<CinemachineTrackedDolly>();
            cam.VirtualCamera.LookAt = currentVehicleController.transform;
            cam.VirtualCamera.enabled =  true;
            // Restart the dolly at the beginning of its path for each intro.
            cam.m_PathPosition = 0;

            float initialTime = Time.time;

            while (Time.time < initialTime + introTime)
            {
                // Yields before advancing, so every step uses the delta time of a finished frame.
                yield return null;

                cam.m_PathPosition += Time.deltaTime * dollySpeed;
            }

            // The screen state is set before ToGarageState so that GarageState's return handler
            // sees the vehicle selection panel.
            garageScreenController.currentScreenState = GarageScreenState.VehicleSelectionPanel;

            gameController.ToGarageState();

            yield return null;
        }
    }
}
