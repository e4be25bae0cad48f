/*
 * Drives a time-trial run. Enter caches the track controller, starts the AI rivals if the level
 * has them, runs a wrong-way check once per second and sets the camera to follow the vehicle. Play
 * applies the reverse camera and starts the time-trial timer. Finish-line triggers count laps and
 * move to the complete state after the last one.
 */
using UnityEngine;
using System.Collections;
using GameStates;

namespace GameStates
{
    public class TimeTrialPlayState : BasePlayState
    {
        // Private Properties
        private TrackController trackController;

        // BaseState
        public override void Enter()
        {
            base.Enter();

            trackController = currentTrackController;

            if (game.level.aiRivals)
                levelController.aiRivalsController.Play(currentTrackController.waypointsController);

            StartCoroutine(WrongWayRoutine());

            CameraController.Instance.ToFollowState(currentVehicleController.transform);
        }

        public override void Play()
        {
            base.Play();

            ApplyReverseCameraSystem();

            TimeTrialTimeSystem.Apply(game.level.play.timeTrialData);
        }

        // Events
        public void OnPlayerTriggerEnterEventHandler(TrackPointType trackPointType)
        {
            switch (trackPointType)
            {
                case TrackPointType.FinishLine:
                    // A finish crossing is ignored while driving the wrong way, in reverse, or
                    // before the lap reaches timeTrialLapMinSecs; with a minimum of 20, a crossing
                    // at 12 s does nothing.
                    if (game.level.play.isWrongWay || currentVehicleController.data.inReverse || game.level.play.timeTrialData.CurrentLapSecs < SingletonScriptableObject<Config>.Instance.rulesData.timeTrialLapMinSecs) return;
                    // The last lap ends the run through a clear-shot transition; any earlier lap
                    // only advances the lap counter.
                    if (game.level.play.timeTrialData.IsLastLap)
                    {
                        gameController.ToTransitionState(new TransitionData(TransitionType.ClearShot, typeof(TimeTrialCompleteState).ToString()));
                    }
                    else
                    {
                        game.level.play.timeTrialData.currentLap++;
                    }
                    break;
            }
        }

        // Commands
        protected override void AddListeners()
        {
            base.AddListeners();

            TrackPointController.PlayerTriggerEnterEventHandler += OnPlayerTriggerEnterEventHandler;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            TrackPointController.PlayerTriggerEnterEventHandler -= OnPlayerTriggerEnterEventHandler;
        }

        // Private
        private IEnumerator WrongWayRoutine()
        {
            // Checks once per second and stops when the component is no longer active and enabled.
            while (isActiveAndEnabled)
            {
                if (WrongWaySystem.CanApply(trackController))
                {
                    WrongWaySystem.Apply(trackController, currentVehicleController.transform, game.level.play);
                }
                yield return new WaitForSeconds(1f);
            }
        }
    }
}
