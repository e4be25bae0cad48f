/*
 * Multiplayer variant of the base play state. Enter, Play and the listener methods only defer to
 * BasePlayState, and the virtual exit handler sends the game back to map init.
 */
namespace GameStates
{
    public class MultiplayerBasePlayState : BasePlayState
    {
        public MultiplayerBasePlayState() { }

        public override void Enter()
        {
            base.Enter();
        }

        public override void Play()
        {
            base.Play();
        }

        // Event handlers
        public virtual void OnExitButtonClickEvent()
        {
            gameController.ToMapInitState();
        }

        public virtual void OnPhotonEventCall(byte eventcode, object content, int senderid)
        {
        }

        public void OnLevelComplete()
        {
        }

        protected override void AddListeners()
        {
            base.AddListeners();
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();
        }
    }
}
