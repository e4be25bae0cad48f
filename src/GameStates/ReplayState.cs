/*
 * Replays the recorded run in a loop. Enter switches to the stage camera, shows the vehicle and
 * calls InitReplay. InitReplay puts the player's vehicle and any AI rivals into replay state, sets
 * a clear-shot camera, resets VFX and starts InitRoutine. InitRoutine rewinds, plays one frame and
 * waits two seconds, then ReplayRoutine steps frames until the replay finishes and calls
 * InitReplay again. Only the exit button, which returns to the previous state, ends the cycle.
 */
using System.Collections;
using UnityEngine;
using VehiclePhysics;
using GameStates;

namespace GameStates
{
    public class ReplayState : BaseState
    {
        // Private Properties
        private int frameCount;

        // BaseState
        public override void Enter()
        {
            base.Enter();

            SetStageCamera();

            levelController.vehiclesController.Show(game.level.vehicleID, currentVehicleData, false);

            InitReplay();

            replayScreenController.Show();
        }

        public override void Exit()
        {
            base.Exit();

            // Stopping the coroutines keeps the looping replay from running after the state is
            // left.
            StopAllCoroutines();

            replayScreenController.Hide();
        }

        // Events
        public void OnExitButtonClickEvent()
        {
            gameController.ToPreviousState();
        }

        // Public Methods
        public void InitReplay()
        {
            currentVehicleController.ToDisableState();
            // Needs at least one spawn point on the stage controller.
            currentVehicleController.ToReplayState(currentStageController.spawnPoints[0]);

            if (game.level.aiRivals)
            {
                levelController.aiRivalsController.Show(currentTrackController.spawnPoints);
                // Rivals are shown at the track's spawn points before being switched to replay.
                levelController.aiRivalsController.ActiveVehicleControllers.ForEach(controller =>
                    controller.ToReplayState()
                );
            }

            CameraController.Instance.ToClearShotState(currentVehicleController.transform, currentStageController.cam);

            VFXSystem.Instance.Reset();

            StartCoroutine(InitRoutine());
        }

        // Commands
        protected override void AddListeners()
        {
            base.AddListeners();

            ReplayScreenController.ExitButtonClickEvent += OnExitButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            ReplayScreenController.ExitButtonClickEvent -= OnExitButtonClickEvent;
        }

        // Private
        private void SetStageCamera()
        {
            if (CameraController.Instance.ActiveCamera != null)
            {
                // The current camera is disabled so the stage camera takes over.
                CameraController.Instance.ActiveCamera.enabled = false;
            }
            currentStageController.cam.enabled = true;
        }

        private IEnumerator InitRoutine()
        {
            ReplaySystem.Instance.Rewind();

            ReplaySystem.Instance.Play(currentVehicleController);

            // Holds on the first frame for two seconds before stepping.
            yield return new WaitForSeconds(2f);

            StartCoroutine(ReplayRoutine());
        }

        private IEnumerator ReplayRoutine()
        {
            while (!ReplaySystem.Instance.IsFinished)
            {
                if (game.level.aiRivals)
                    ReplaySystem.Instance.Play(currentVehicleController, levelController.aiRivalsController.ActiveVehicleControllers);
                else
                    ReplaySystem.Instance.Play(currentVehicleController);

                // At a replayFrameRate of 30 this waits about 0.033 s, though each wait can only
                // end on a frame boundary.
                yield return new WaitForSeconds(1f / SingletonScriptableObject<Config>.Instance.replayFrameRate);
            }

            // Starts the whole replay again, which makes it loop.
            InitReplay();
        }
    }
}
