/*
 * Recovers a vehicle: half a second after Enter it is stood upright on its heading, lifted 3
 * units, moved 1 unit forward, has its rigidbody reset, and hands control to the play state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace VehicleStates
{
    /// <summary>
    /// ResetState class.
    /// </summary>
    public class ResetState : BaseState
    {
        #region Public methods

        /// <summary>
        /// Enter method.
        /// </summary>
        public override void Enter()
        {
            base.Enter();
            StartCoroutine(ResetRoutine());
        }

        /// <summary>
        /// ResetRoutine method.
        /// </summary>
        private IEnumerator ResetRoutine()
        {
            yield return new WaitForSeconds(0.5f);
            // Keeps only yaw, so any pitch and roll from a flip are cleared.
            transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y, 0f);
            transform.position = new Vector3(transform.position.x, transform.position.y + 3f, transform.position.z);
            transform.position += transform.forward * 1f;
            rb.Reset();
            vehicleController.ToPlayState();
        }

        #endregion
    }
}
