/*
 * A short state between two others. Enter hides the player panel, sets the camera for the
 * transition type and, if asked, shows the loader, then starts a coroutine. After
 * transitionData.time seconds the coroutine moves to transitionData.nextState and runs onComplete
 * once. transitionData must be set, directly or through SetTransitionData, before Enter.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using GameStates;

namespace GameStates
{
    public class TransitionState : BaseState
    {
        // Public Properties
        public TransitionData transitionData;

        // BaseState
        public override void Enter()
        {
            base.Enter();

            playerPanelController.Hide();

            switch (transitionData.type)
            {
                default:
                    CameraController.Instance.ToTransitionState(transitionData);
                    break;
                case TransitionType.ClearShot:
                    // A clear shot targets the player's vehicle when the inventory has vehicles,
                    // and otherwise the stage's first spawn point.
                    if (game.player.inventory.HasVehicles)
                        CameraController.Instance.ToClearShotState(currentVehicleController.transform, currentStageController.cam);
                    else
                        CameraController.Instance.ToClearShotState(currentStageController.spawnPoints.FirstOrDefault(), currentStageController.cam);
                    break;
            }

            if (transitionData.showsLoader)
                loaderController.Show(false);

            // The loader is hidden again in Exit.
            StartCoroutine(ToNextStateRoutine());
        }

        public override void Exit()
        {
            base.Exit();

            loaderController.Hide();
        }

        // Public Methods
        public void SetTransitionData(TransitionData transitionData)
        {
            this.transitionData = transitionData;
        }

        // Private
        private IEnumerator ToNextStateRoutine()
        {
            yield return new WaitForSeconds(transitionData.time);
            
            // onComplete runs after the next state is requested and is then cleared, so reusing
            // the same data does not run it twice.
            gameController.ToNextState(transitionData.nextState);

            if (transitionData.onComplete != null)
                transitionData.onComplete();
            transitionData.onComplete = null;
        }
    }
}
