using UnityEngine;

namespace VehicleStates
{
    /// <summary>
    /// PlayState class.
    /// </summary>
    public class PlayState : BaseState
    {
        #region Public methods

        /// <summary>
        /// Enter method.
        /// </summary>
        public override void Enter()
        {
            base.Enter();
            // After DisableState the object is inactive, so it is reactivated here.
            if (!gameObject.activeInHierarchy)
            {
                gameObject.SetActive(true);
            }
            // Input is cleared on entry so idle or earlier input does not carry into driving.
            vehicleController.ResetInput();
        }

        /// <summary>
        /// Play method.
        /// </summary>
        public override void Play()
        {
            base.Play();
        }

        /// <summary>
        /// Exit method.
        /// </summary>
        public override void Exit()
        {
            base.Exit();
        }

        #endregion
    }
}
