using UnityEngine;

namespace VehicleStates
{
    /// <summary>
    /// ReplayState class.
    /// </summary>
    public class ReplayState : BaseState
    {
        #region Public methods

        /// <summary>
        /// Enter method.
        /// </summary>
        public override void Enter()
        {
            base.Enter();
            // Reactivates a disabled car. Unlike PlayState, input is left as it is.
            if (!gameObject.activeInHierarchy)
            {
                gameObject.SetActive(true);
            }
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
