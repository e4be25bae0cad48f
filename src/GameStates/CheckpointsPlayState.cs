/*
 * Checkpoints race built on the base play logic. It follows the vehicle with the camera, switches
 * between the reverse and follow cameras, and updates the checkpoint data every frame. When the
 * checkpoint system can no longer apply, the results state is entered. Crossing the start point
 * also ends the run, through a clear-shot transition to the results state. Checkpoints are counted
 * through a static trigger event.
 */
namespace GameStates
{
    public class CheckpointsPlayState : BasePlayState
    {
        public CheckpointsPlayState() { }

        public override void Enter()
        {
            base.Enter();

            CameraController.Instance.ToFollowState(currentVehicleController.transform);
        }

        public override void Play()
        {
            base.Play();

            ApplyReverseCameraSystem();

            if (CheckpointsCountSystem.CanApply(game.level.play.checkpointsData))
            {
                CheckpointsCountSystem.Apply(game.level.play.checkpointsData);
            }
            else
            {
                gameController.ToCheckpointsCompleteState();
            }
        }

        // Event handlers
        public void OnPlayerTriggerEnterEventHandler(TrackPointType trackPointType)
        {
            // Track point types other than Start and Checkpoint are ignored.
            switch (trackPointType)
            {
                case TrackPointType.Start:
                    gameController.ToTransitionState(new TransitionData(TransitionType.ClearShot, typeof(CheckpointsCompleteState).ToString()));
                    break;
                // A checkpoint adds one to the count and the extra seconds to the remaining time.
                case TrackPointType.Checkpoint:
                    CheckpointsCountSystem.OnCheckpointCollected(game.level.play.checkpointsData);
                    break;
            }
        }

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
    }
}
