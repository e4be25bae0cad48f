using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using VehiclePhysics;

/// <summary>
/// A car. It is a state machine over the VehicleStates (idle, play, AI, replay, reset, disable)
/// held as components on its GameObject; the machine's updates drive the current state. It feeds
/// the input to the VP input and shows its stats through its SFX controller.
/// </summary>
public class VehicleController : StateMachine
{
    #region Fields

    /// <summary>
    /// The car's VehicleID, and its speed, angle, reverse flag and position, refreshed by the
    /// current state every frame.
    /// </summary>
    public VehicleControllerData data = new VehicleControllerData();

    /// <summary>
    /// Component of rigidbody.
    /// </summary>
    public Rigidbody rb;

    /// <summary>
    /// Component of vp vehicle controller.
    /// </summary>
    public VPVehicleController vpVehicleController;

    /// <summary>
    /// Component of vp standard input; the input goes to its external fields.
    /// </summary>
    public VPStandardInput vpStandardInput;

    /// <summary>
    /// Wheel colliders, in the order of vpVehicleController.wheelState.
    /// </summary>
    public List<VPWheelCollider> vpWheelColliders;

    /// <summary>
    /// Component of NavMeshAgent; the AI state steers it.
    /// </summary>
    public NavMeshAgent navMeshAgent;

    /// <summary>
    /// Applies the customizations to the car's renderers.
    /// </summary>
    public VehicleCustomizationController vehicleCustomizationController;

    /// <summary>
    /// Owns the car's in-game notifications panel.
    /// </summary>
    public VehicleVFXController vehicleVFXController;

    /// <summary>
    /// Engine sounds, chosen by the kit.
    /// </summary>
    public VehicleSFXController vehicleSFXController;

    /// <summary>
    /// Waypoints the AI state drives along; set by ToAIState.
    /// </summary>
    [HideInInspector]
    public TrackWaypointsController trackWaypointsController;

    #endregion

    #region Properties

    /// <summary>
    /// True while the car is in the disable state. A car that has entered no state yet is not
    /// disabled.
    /// </summary>
    public bool IsDisabled => currentState is VehicleStates.DisableState;

    /// <summary>
    /// True while the car is in the play state.
    /// </summary>
    public bool IsInPlayState => currentState is VehicleStates.PlayState;

    #endregion

    #region Unity lifecycle

    /// <summary>
    /// Passes the contact on to the current state (the AI state avoids other cars).
    /// </summary>
    private void OnCollisionStay(Collision collision)
    {
        if (currentState is VehicleStates.BaseState state)
        {
            state.OnCollisionStayEvent(collision);
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Init method.
    /// The car starts hidden and with its sounds off; a state change shows it.
    /// </summary>
    public override void Init()
    {
        // The VFX panel exists before base.Init hides the car, since hiding it hides the panel.
        vehicleVFXController.Init();
        vehicleSFXController.Init();

        base.Init();
    }

    /// <summary>
    /// SetVehicleStats method.
    /// The kit chooses the engine sound.
    /// </summary>
    public void SetVehicleStats(VehicleStats vehicleStats)
    {
        vehicleSFXController.Show(vehicleStats.KitID);
    }

    /// <summary>
    /// SetInput method.
    /// </summary>
    public void SetInput(InputData inputData)
    {
        vpStandardInput.externalThrottle = inputData.gas;
        vpStandardInput.externalBrake = inputData.brake;
        vpStandardInput.externalSteer = inputData.steer;
        vpStandardInput.externalHandbrake = inputData.handbrake;
    }

    /// <summary>
    /// ResetInput method.
    /// </summary>
    public void ResetInput()
    {
        vpStandardInput.externalThrottle = 0f;
        vpStandardInput.externalBrake = 0f;
        vpStandardInput.externalSteer = 0f;
        vpStandardInput.externalHandbrake = 0f;
    }

    /// <summary>
    /// ToIdleState method.
    /// </summary>
    public void ToIdleState()
    {
        ChangeState<VehicleStates.IdleState>();
    }

    /// <summary>
    /// ToIdleState method.
    /// Places the car at the spawn point first.
    /// </summary>
    public void ToIdleState(Transform spawnPoint)
    {
        SetPose(spawnPoint.position, spawnPoint.rotation);
        ToIdleState();
    }

    /// <summary>
    /// ToIdleState method.
    /// Places the car at the pose first.
    /// </summary>
    public void ToIdleState(Pose pose)
    {
        SetPose(pose.position, Quaternion.Euler(pose.rotation));
        ToIdleState();
    }

    /// <summary>
    /// ToPlayState method.
    /// </summary>
    public void ToPlayState()
    {
        ChangeState<VehicleStates.PlayState>();
    }

    /// <summary>
    /// ToAIState method.
    /// </summary>
    public void ToAIState(TrackWaypointsController trackWaypointsController)
    {
        this.trackWaypointsController = trackWaypointsController;
        ChangeState<VehicleStates.AIState>();
    }

    /// <summary>
    /// ToReplayState method.
    /// </summary>
    public void ToReplayState()
    {
        ChangeState<VehicleStates.ReplayState>();
    }

    /// <summary>
    /// ToReplayState method.
    /// Places the car at the spawn point first.
    /// </summary>
    public void ToReplayState(Transform spawnPoint)
    {
        SetPose(spawnPoint.position, spawnPoint.rotation);
        ToReplayState();
    }

    /// <summary>
    /// ToResetState method.
    /// </summary>
    public void ToResetState()
    {
        ChangeState<VehicleStates.ResetState>();
    }

    /// <summary>
    /// ToDisableState method.
    /// </summary>
    public void ToDisableState()
    {
        ChangeState<VehicleStates.DisableState>();
    }

    /// <summary>
    /// SetPose method.
    /// </summary>
    private void SetPose(Vector3 position, Quaternion rotation)
    {
        transform.position = position;
        transform.rotation = rotation;
    }

    #endregion
}
