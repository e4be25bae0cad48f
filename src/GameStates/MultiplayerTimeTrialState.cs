/*
 * Defines the multiplayer time-trial play state, whose lifecycle, Photon event and listener
 * overrides all pass straight through to MultiplayerBasePlayState, so it adds no behaviour of its
 * own.
 */
using UnityEngine;

namespace GameStates
{
    public class MultiplayerTimeTrialState : MultiplayerBasePlayState
    {
        private bool levelComplete = false;

        public MultiplayerTimeTrialState() { }

        public override void Enter()
        {
            base.Enter();
        }

        public override void Play()
        {
            base.Play();
        }

        public override void Exit()
        {
            base.Exit();
        }

        /// <summary>
        /// Every Photon event is forwarded unchanged with its code, payload and sender id; no event
        /// code is handled here.
        /// </summary>
        public override void OnPhotonEventCall(byte eventcode, object content, int senderid)
        {
            base.OnPhotonEventCall(eventcode, content, senderid);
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
