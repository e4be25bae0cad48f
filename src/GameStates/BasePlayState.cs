/*
 * Common driving logic for the race and map play states. Enter puts the vehicle into its play
 * state, shows the input panel and level screen, and starts a replay-recording coroutine. Play
 * updates turbo and total distance each frame, and FixedPlay forwards player input to the vehicle.
 * The reset and pause buttons are wired through static events. Exit stops every coroutine this
 * state started, which ends both the replay recording and any vehicle reset in progress.
 * Subclasses add camera, checkpoint or battery rules by calling these base methods first.
 */
using System.Collections;
using UnityEngine;

namespace GameStates
{
    public class BasePlayState : BaseState
    {
        public BasePlayState() { }

        public override void Enter()
        {
            base.Enter();

            ShowPlayerPanelController(PlayerPanelState.Track);

            if (!currentVehicleController.IsInPlayState)
            {
                currentVehicleController.ToPlayState();
            }

            levelScreenController.ShowInputPanel(game.player.data.settingsData);

            // Distance counts from where the car was placed, not from where it stood before.
            TotalDistanceCountSystem.lastPosition = currentVehicleController.transform.position;

            StartCoroutine(ReplaySystemRoutine());

            levelScreenController.Show();
            SetVehicleStatsPanelActive(true);
        }

        public override void Play()
        {
            base.Play();

            if (TurboConsumptionSystem.CanApply(game.level.play.turbo))
            {
                TurboConsumptionSystem.Apply(game.level.play);
            }

            if (TurboRegenerationSystem.CanApply(game.level.play.turbo))
            {
                TurboRegenerationSystem.Apply(game.level.play);
            }

            // Updates the player's total distance from the vehicle transform, starting from the
            // lastPosition set in Enter.
            TotalDistanceCountSystem.Apply(game.player.statistics.TotalDistance, currentVehicleController.transform);
        }

        public override void FixedPlay()
        {
            base.FixedPlay();

            // When turbo can no longer be consumed, the turbo input is forced to zero before it
            // reaches the vehicle, so holding the turbo control does nothing on an empty tank. The
            // shared InputSystem data is changed in place, so other readers of it also see zero.
            if (TurboConsumptionSystem.CanApply(game.level.play.turbo))
            {
                currentVehicleController.SetInput(InputSystem.Instance.InputData);
            }
            else
            {
                InputSystem.Instance.InputData.turbo = 0.0f;
                currentVehicleController.SetInput(InputSystem.Instance.InputData);
            }
        }

        public override void Exit()
        {
            base.Exit();

            StopAllCoroutines();

            levelScreenController.Hide();
            SetVehicleStatsPanelActive(false);
        }

        // Event handlers
        public virtual void OnResetButtonClickEvent()
        {
            // The reset runs as a coroutine so the fade and the restoring of the panels can be
            // spread over vehicleResetSecs.
            StartCoroutine(CurrentVehicleResetRoutine());
        }

        public virtual void OnPauseButtonClickEvent()
        {
            gameController.ToPauseState();
        }

        protected override void AddListeners()
        {
            base.AddListeners();

            // Each subscription here has a matching removal in RemoveListeners. The events are
            // static, so a missing removal would leave this state's handler attached after it
            // exits.
            LevelScreenController.ResetButtonClickEvent += OnResetButtonClickEvent;
            PlayerPanelController.PauseButtonClickEvent += OnPauseButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            LevelScreenController.ResetButtonClickEvent -= OnResetButtonClickEvent;
            PlayerPanelController.PauseButtonClickEvent -= OnPauseButtonClickEvent;
        }

        /// <summary>
        /// Reverse camera is entered only in ThirdPerson follow mode, but returning to follow happens
        /// in any mode once the vehicle stops reversing.
        /// </summary>
        protected void ApplyReverseCameraSystem()
        {
            if (SingletonScriptableObject<Config>.Instance.settingsData.cameraMode == CameraMode.ThirdPerson &&
                CameraController.Instance.InFollowState && currentVehicleController.data.inReverse)
            {
                CameraController.Instance.ToReverseState();
            }
            else if (!CameraController.Instance.InFollowState && !currentVehicleController.data.inReverse)
            {
                CameraController.Instance.ToFollowState();
            }
        }

        /// <summary>
        /// Clears old replay data, then records one frame per loop. Each frame holds the player's
        /// vehicle, plus the active AI rival vehicles when the level has rivals. It then waits 1 /
        /// replayFrameRate seconds; a rate of 10 gives 0.1 s between samples.
        /// </summary>
        private IEnumerator ReplaySystemRoutine()
        {
            ReplaySystem.Instance.Clear();

            while (gameObject.activeInHierarchy)
            {
                if (game.level.aiRivals)
                {
                    ReplaySystem.Instance.Record(currentVehicleController, levelController.aiRivalsController.ActiveVehicleControllers);
                }
                else
                {
                    ReplaySystem.Instance.Record(currentVehicleController);
                }

                yield return new WaitForSeconds((1f / SingletonScriptableObject<Config>.Instance.replayFrameRate));
            }
        }

        private IEnumerator CurrentVehicleResetRoutine()
        {
            // The transition and the wait below both use vehicleResetSecs, so the input and stats
            // panels come back after the same duration as the transition.
            CameraController.Instance.ToTransitionState(new TransitionData(TransitionType.FadeInFadeOut, SingletonScriptableObject<Config>.Instance.vehicleResetSecs));

            currentVehicleController.ToResetState();

            levelScreenController.HideInputPanels();
            vehicleStatsPanelController.Hide();

            yield return new WaitForSeconds(SingletonScriptableObject<Config>.Instance.vehicleResetSecs);

            levelScreenController.ShowInputPanel(game.player.data.settingsData);
            vehicleStatsPanelController.Show();
            SetVehicleStatsPanelActive(true);
        }
    }
}
