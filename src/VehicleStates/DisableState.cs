using UnityEngine;

namespace VehicleStates
{
    /// <summary>
    /// DisableState class.
    /// </summary>
    public class DisableState : BaseState
    {
        #region Public methods

        /// <summary>
        /// Enter method.
        /// </summary>
        public override void Enter()
        {
            base.Enter();
            // Deactivating stops this car's updates and coroutines. The other states reactivate it
            // on Enter.
            gameObject.SetActive(false);
        }

        #endregion
    }
}
