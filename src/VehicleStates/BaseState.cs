using VehiclePhysics;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace VehicleStates
{
    /// <summary>
    /// BaseState class.
    /// </summary>
    public class BaseState : State
    {
        #region Protected properties

        /// <summary>
        /// Component of vehicle controller.
        /// </summary>
        protected VehicleController vehicleController;

        /// <summary>
        /// Component of rigidbody.
        /// </summary>
        protected Rigidbody rb;

        /// <summary>
        /// Component of vp vehicle controller.
        /// </summary>
        protected VPVehicleController vpVehicleController;

        /// <summary>
        /// Component of vp standard input.
        /// </summary>
        protected VPStandardInput vpStandardInput;

        /// <summary>
        /// VPWheelColliders list.
        /// </summary>
        protected List<VPWheelCollider> vpWheelColliders;

        /// <summary>
        /// Component of NavMeshAgent.
        /// </summary>
        protected NavMeshAgent navMeshAgent;

        /// <summary>
        /// VehicleControllerData.
        /// </summary>
        protected VehicleControllerData data => vehicleController.data;

        /// <summary>
        /// TrackWaypointsController.
        /// </summary>
        protected TrackWaypointsController trackWaypointsController => vehicleController.trackWaypointsController;

        #endregion

        #region Public virtual methods

        /// <summary>
        /// OnCollisionStayEvent method.
        /// </summary>
        public virtual void OnCollisionStayEvent(Collision collision)
        {

        }

        #endregion

        #region Public methods

        /// <summary>
        /// Enter method.
        /// </summary>
        public override void Enter()
        {
            base.Enter();
            // References are cached lazily on the first Enter. Fields such as rb are null before
            // any Enter.
            if (vehicleController == null)
            {
                Init();
            }
        }

        /// <summary>
        /// Exit method.
        /// </summary>
        public override void Exit()
        {
            base.Exit();
        }

        /// <summary>
        /// Play method.
        /// </summary>
        public override void Play()
        {
            base.Play();
            // Shared VehicleControllerData is refreshed on every Play before derived states act on
            // it.
            UpdateData();
        }

        /// <summary>
        /// UpdateData method.
        /// </summary>
        public void UpdateData()
        {
            data.speed = MagnitudeUtility.SpeedToKMPH(rb.velocity.magnitude);
            // This is the angle between heading and travel direction, from 0 to 180. A value near
            // 180 means moving backward, and zero velocity gives 0.
            data.angle = Vector3.Angle(transform.forward, rb.velocity);
            // Reverse is judged from VPP's signed speed against a config threshold, not from the
            // rigidbody velocity.
            data.inReverse = vpVehicleController.speed < Config.Instance.minSpeedForReverse;
            data.currentPosition = transform.position;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Init method.
        /// </summary>
        private void Init()
        {
            // Every reference comes from the VehicleController on the same GameObject, which must
            // already hold them.
            vehicleController = GetComponent<VehicleController>();
            rb = vehicleController.rb;
            vpVehicleController = vehicleController.vpVehicleController;
            vpStandardInput = vehicleController.vpStandardInput;
            vpWheelColliders = vehicleController.vpWheelColliders;
            navMeshAgent = vehicleController.navMeshAgent;
        }

        #endregion
    }
}
