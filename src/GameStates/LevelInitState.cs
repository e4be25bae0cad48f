/*
 * Prepares a race in the current stage. It resets the play data for the selected mode, counts the
 * play in the session, shows the stage, the vehicle and the optional AI rivals, and points the
 * camera at the vehicle. A countdown coroutine then moves to the play state of the mode, falling
 * back to map init for other modes. Exit stops the countdown.
 */
namespace GameStates
{
    public class LevelInitState : BaseState
    {
        public LevelInitState() { }

        public override void Enter()
        {
            base.Enter();

            InitPlay();

            game.session.totalPlays++;
            ShowPlayerPanelController(PlayerPanelState.Track);
            ShowLevelScreen();

            levelController.ShowStageController(currentVehicleType, game.level.stageID, game.level.trackID, game.level.modeID);
            levelController.vehiclesController.Show(game.level.vehicleID, currentVehicleData, false);

            // The player always starts at the stage's first spawn point, while rivals are placed
            // on the current track's spawn points.
            currentVehicleController.ToIdleState(currentStageController.spawnPoints[0]);            
            if (game.level.aiRivals)
                levelController.aiRivalsController.Show(currentTrackController.spawnPoints);
            else
                levelController.aiRivalsController.Hide();
            CameraController.Instance.ToFollowState(currentVehicleController.transform);

            StartCoroutine(CountdownRoutine());
        }

        public override void Exit()
        {
            base.Exit();

            StopAllCoroutines();
        }

        public void ToNextState()
        {
            switch (game.level.modeID)
            {
                case ModeID.TimeTrial:
                    gameController.ToTimeTrialPlayState();
                    break;
                case ModeID.Checkpoints:
                    gameController.ToCheckpointPlayState();
                    break;
                default:
                    gameController.ToMapInitState();
                    break;
            }
        }

        private System.Collections.IEnumerator CountdownRoutine()
        {
            int count = 4;

            // An extra one-second pause comes before the first number. So 4 appears after 1 s and
            // ToNextState runs after 5 s.
            yield return new UnityEngine.WaitForSeconds(1.0f);

            levelScreenController.ShowCountdownPanel(count);

            while (count > 0)
            {
                yield return new UnityEngine.WaitForSeconds(1.0f);
                count--;
                levelScreenController.ShowCountdownPanel(count);
            }

            ToNextState();
        }

        private void InitPlay()
        {
            // The shared play data is reset first. Then only the time-trial and checkpoints modes
            // set up their own data, time trial from the current track's data.
            game.level.play.Init();

            switch (game.level.modeID)
            {
                case ModeID.TimeTrial:
                    game.level.play.timeTrialData.Init(DataSystem.Instance.GetTrackDataByTrackID(game.level.stageID, game.level.trackID));
                    break;
                case ModeID.Checkpoints:
                    game.level.play.checkpointsData.Init();
                    break;
            }
        }
    }
}
