/*
 * Resumes a run after the continue offer. It shows the level screen, follows the vehicle, and runs
 * a countdown before choosing the next state from the current stage and mode. Exit stops the
 * countdown, so leaving early never triggers ToNextState.
 */
using System.Collections;
using UnityEngine;

namespace GameStates
{
    public class ContinueState : BaseState
    {
        public ContinueState() { }

        public override void Enter()
        {
            base.Enter();

            ShowLevelScreen();
            CameraController.Instance.ToFollowState(currentVehicleController.transform);
            StartCoroutine(CountdownPanelRoutine());
        }

        public override void Exit()
        {
            base.Exit();

            StopAllCoroutines();
        }

        public void ToNextState()
        {
            // The map stage goes back to map init. Other stages resume the play state of their
            // mode, and any other mode also falls back to map init.
            switch (game.level.stageID)
            {
                case StageID.Map:
                    gameController.ToMapInitState();
                    break;
                default:
                    switch (game.level.modeID)
                    {
                        case ModeID.TimeTrial:
                            gameController.ToTimeTrialPlayState();
                            break;
                        case ModeID.Checkpoints:
                             // A continued checkpoints run gets checkpointsExtraSecs more time,
                             // converted to milliseconds, before play resumes.
                             game.level.play.checkpointsData.IncreaseRemainingTime
                            (
                                MagnitudeUtility.SecsToMillis(SingletonScriptableObject<Config>.Instance.rulesData.checkpointsExtraSecs)
                            );
							
                            gameController.ToCheckpointPlayState();
                            break;
                        default:
                            gameController.ToMapInitState();
                            break;
                    }
                    break;
            }
        }

        private IEnumerator CountdownPanelRoutine()
        {
            // Shows 4, 3, 2, 1 and then 0, one second apart, so ToNextState runs four seconds
            // after the countdown starts.
            int count = 4;
            levelScreenController.ShowCountdownPanel(count);

            while (count > 0)
            {
                yield return new WaitForSeconds(1.0f);
                count--;
                levelScreenController.ShowCountdownPanel(count);
            }

            ToNextState();
        }
    }
}
