/*
 * Keeps the vehicle idle: Enter reactivates its object if needed and resets the rigidbody, each
 * Play refreshes shared data and then applies one fixed input, and Exit calls ResetInput on the
 * controller.
 */
using UnityEngine;

namespace VehicleStates
{
    /// <summary>
    /// IdleState class.
    /// </summary>
    public class IdleState : BaseState
    {
        #region Private fields

        private InputData inputData = new InputData(0f, 0f, 0f, 1f, 0f);

        #endregion

        #region Public methods

        /// <summary>
        /// Enter method.
        /// </summary>
        public override void Enter()
        {
            // Runs first so the cached components, rb among them, are set before rb.Reset below.
            base.Enter();
            if (!gameObject.activeInHierarchy)
            {
                gameObject.SetActive(true);
            }
            rb.Reset();
        }

        /// <summary>
        /// Play method.
        /// </summary>
        public override void Play()
        {
            base.Play();
            vehicleController.SetInput(inputData);
        }

        /// <summary>
        /// Exit method.
        /// </summary>
        public override void Exit()
        {
            base.Exit();
            vehicleController.ResetInput();
        }

        #endregion
    }
}
