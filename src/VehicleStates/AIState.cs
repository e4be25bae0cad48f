using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace VehicleStates
{
    /// <summary>
    /// AIState class.
    /// </summary>
    public class AIState : BaseState
    {
        #region Public fields

        /// <summary>
        /// Distance at which the current waypoint counts as reached.
        /// </summary>
        [Header("Waypoints")]
        public int distanceToWaypoint = 1;

        /// <summary>
        /// Frequency of nearest waypoint routine (in seconds).
        /// </summary>
        public float routineTime = 0.3f;

        #endregion

        #region Private fields
        
        [Header("Behaviour")]
        [SerializeField, Range(0, 1)]
        private float cautiousSpeedFactor = 0.05f;			// Percentage of max speed to use when being maximally cautious.

        [SerializeField, Range(0, 180)]
        private float cautiousMaxAngle = 50f;				// Angle of approaching corner to treat as warranting maximum caution.

        [SerializeField]
        private float steerSensitivity = 0.05f;				// How sensitively the AI uses steering input to turn to the desired direction.

        [SerializeField]
        private float accelSensitivity = 0.04f;				// How sensitively the AI uses the accelerator to match the desired speed.

        [SerializeField]
        private float brakeSensitivity = 1f;				// How sensitively the AI uses the brake to match the desired speed.

        [SerializeField, Range(0, 1)]
        private float accelWanderAmount = 0.1f;				// Amount of acceleration offset.

        [SerializeField]
        private float accelWanderSpeed = 0.1f;				// Speed of acceleration offset.

        [SerializeField]
        private float cautiousAngularVelocityFactor = 30f;  // Slow the AI agent down based on the upcoming turns.

        [SerializeField]
        private float lateralWanderSpeed = 0.1f;			// How fast the lateral wandering offset evolves.

        [SerializeField]
        private float lateralWanderDistance = 3;			// The lateral wandering distance offset.

        /// <summary>
        /// Index into trackWaypointsController.waypoints. It wraps to 0 past the last waypoint.
        /// </summary>
        private int currentWaypointIndex;
        private float randomPerlin;

        private float avoidOtherCarTime;                    // Time until which to avoid the car we recently collided with.
        private float avoidOtherCarSlowdown;                // Slow-down factor used while avoiding a car we recently collided with.
        private float avoidPathOffset;                      // Direction (-1 or 1) in which to offset path to avoid other car.

        [Header("Reverse")]
        private float reverseTime;

        #endregion

        #region Public properties

        /// <summary>
        /// Throws if the waypoint list is empty.
        /// </summary>
        public Transform CurrentWaypoint => trackWaypointsController.waypoints[currentWaypointIndex];

        #endregion

        #region Public methods

        /// <summary>
        /// Enter method.
        /// </summary>
        public override void Enter()
        {
            base.Enter();
            // Set once per Enter to a value between 0 and 100, so each car gets its own offset.
            randomPerlin = Random.value * 100;
            currentWaypointIndex = 0;
            // The routine loops only while isActiveAndEnabled holds.
            StartCoroutine(NearestWaypointRoutine());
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

        /// <summary>
        /// OnCollisionStayEvent method.
        /// </summary>
        public override void OnCollisionStayEvent(Collision collision)
        {
            // Only contact with objects on layer 9 starts avoidance.
            if (collision.gameObject.layer == 9)
            {
                // Avoidance ends one second after the latest contact. Ongoing contact keeps
                // extending it.
                avoidOtherCarTime = Time.time + 1;
                // If the other car is within 90 degrees of our forward, speed is halved. If it is
                // behind us, there is no slowdown.
                avoidOtherCarSlowdown = Vector3.Angle(transform.forward, collision.transform.position - transform.position) < 90 ? 0.5f : 1;

                var dirToCarInFront = transform.InverseTransformPoint(collision.transform.position);
                var directionAngle = Mathf.Atan2(dirToCarInFront.x, dirToCarInFront.z);
                // The offset points away from the other car. A car to the right (x > 0) gives
                // -lateralWanderDistance, which is -3 by default.
                avoidPathOffset = lateralWanderDistance * -Mathf.Sign(directionAngle);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// NearestWaypointRoutine method.
        /// State sets the destination to the next waypoint.
        /// </summary>
        private IEnumerator NearestWaypointRoutine()
        {
            while (isActiveAndEnabled)
            {
                // A waypoint counts as reached when the car is closer than distanceToWaypoint,
                // which is 1 unit by default.
                if (Vector3.Distance(transform.position, trackWaypointsController.waypoints[currentWaypointIndex].position) < distanceToWaypoint)
                {
                    currentWaypointIndex++;
                }

                // Wrapping makes the route loop.
                if (currentWaypointIndex >= trackWaypointsController.waypoints.Count)
                {
                    currentWaypointIndex = 0;
                }

                // The destination is refreshed every routineTime seconds (0.3 by default), not
                // every frame.
                navMeshAgent.SetDestination(trackWaypointsController.waypoints[currentWaypointIndex].position);
                yield return new WaitForSeconds(routineTime);
            }
        }

        /// <summary>
        /// ShouldReverse method.
        /// </summary>
        private bool ShouldReverse()
        {
            // Time builds up only when speed is at most 5 and the forward velocity is under 1,
            // which includes rolling backward.
            if (data.speed <= 5f)
            {
                if (transform.InverseTransformDirection(rb.velocity).z < 1f)
                {
                    reverseTime += Time.deltaTime;
                }
            }

            // Returns true from 2 seconds of built-up time until 4, when the counter clears. The
            // check below clears it at a speed of 3 or less, so time is kept only between 3 and 5.
            if (reverseTime >= 2f && reverseTime < 4f)
            {
                return true;
            }
            if (reverseTime >= 4f)
            {
                reverseTime = 0f;
            }
            if (data.speed <= 3f)
            {
                reverseTime = 0f;
            }
            return false;
        }

        #endregion
    }
}
