namespace GameStates
{
    /// <summary>
    /// The game server could not be reached: the title screen shows its no-connection panel, and
    /// its try-again button runs the start again.
    /// </summary>
    public class NoConnectionState : BaseState
    {
        public override void Enter()
        {
            base.Enter();

            titleScreenController.ShowNoConnectionPanel();
        }

        public override void Exit()
        {
            base.Exit();

            titleScreenController.Hide();
        }

        public void OnTryToConnectButtonClickEvent()
        {
            gameController.StartGame();
        }

        protected override void AddListeners()
        {
            base.AddListeners();

            TitleScreenController.TryToConnectButtonClickEvent += OnTryToConnectButtonClickEvent;
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();

            TitleScreenController.TryToConnectButtonClickEvent -= OnTryToConnectButtonClickEvent;
        }
    }
}
