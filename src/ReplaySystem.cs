/*
 * Records vehicle motion as a list of per-frame snapshots and plays it back through a shared
 * cursor. Each Record call appends one frame for the player's vehicle and, when given, each AI
 * rival. Each Play applies the frame at the cursor and advances it, easing vehicles toward the
 * stored pose rather than snapping. Play indexes frames without a bounds check, so callers Rewind
 * first and test IsFinished before each call.
 */
using System.Collections.Generic;

using UnityEngine;

public class ReplaySystem : MonoBehaviourSingleton<ReplaySystem> {
    
    /// <summary>
    /// True once the cursor has passed the last frame, and true at once when no frames exist.
    /// </summary>
    public bool IsFinished { get { return frameCount >= framesData.Count; } }

    /// <summary>
    /// Replay cursor: the index of the next frame Play will apply.
    /// </summary>
    int frameCount = 0;
    
    public List<ReplayFrameData> framesData = new List<ReplayFrameData>();

    /// <summary>
    /// Replaces only the frames; the cursor is reset separately by Rewind.
    /// </summary>
    public void Clear () { framesData = new List<ReplayFrameData>(); }

    public void Record (VehicleController vehicleController) {


        ReplayFrameData replayFrameData = new ReplayFrameData();
        replayFrameData.playerData = RecordReplayVehicleData(vehicleController);
        framesData.Add(replayFrameData);
    }

    public void Record (VehicleController vehicleController, List<VehicleController> aiVehiclesControllers) {

        ReplayFrameData replayFrameData = new ReplayFrameData();
        replayFrameData.playerData = RecordReplayVehicleData(vehicleController);

        for (int k = 0; k < aiVehiclesControllers.Count; k++) {

            ReplayVehicleData replayVehicleData = RecordReplayVehicleData(aiVehiclesControllers[k]);
            replayFrameData.rivalsData.Add(replayVehicleData);
        }

        framesData.Add(replayFrameData);
    }

    public void Rewind () { frameCount = 0; }

    public void Play (VehicleController vehicleController) {

        PlayReplayVehicleData(
            vehicleController, framesData[frameCount].playerData
        );

        frameCount++;
    }

    /// <summary>
    /// Applies the current frame to each rival, in recorded order, and to the player.
    /// </summary>
    public void Play (VehicleController vehicleController, List<VehicleController> aiVehiclesControllers) {

        // Rivals pair by index, so the frame needs a rival entry for each controller passed; the
        // cursor advances once, inside the single-vehicle Play.
        for (int k = 0; k < aiVehiclesControllers.Count; k++) {

            PlayReplayVehicleData(aiVehiclesControllers[k], framesData[frameCount].rivalsData[k]);
        }

        Play(vehicleController);
    }

    public void PlayReplayVehicleData (VehicleController vehicleController, ReplayVehicleData replayVehicleData) {

        // Recorded wheel data must hold at least as many entries as the vehicle has colliders.
        for (int k = 0; k < vehicleController.vpWheelColliders.Count; k++) {

            VehiclePhysics.VPWheelCollider vpWheelCollider = vehicleController.vpWheelColliders[k];

            vpWheelCollider.ApplyReplayWheelData(
                          replayVehicleData.wheelsData[k]);

        // Each wheel transform eases toward its recorded local rotation, using the same rotation
        // factor as the body below.
        vehicleController.vpWheelColliders[k].wheelTransform.localRotation = Quaternion.Lerp(
                                                          vehicleController.vpWheelColliders[k].wheelTransform.localRotation, 
                                                          replayVehicleData.wheelsData[k].localRotation,
                                                          SingletonScriptableObject<Config>.Instance.replayLerpSpeed / SingletonScriptableObject<Config>.Instance.replayFrameRate * GetLerpRotationSpeedRatio(vehicleController.transform, replayVehicleData.pose));
        }

        vehicleController.transform.rotation = Quaternion.Lerp(
                                                    vehicleController.transform.rotation, 
                                                    Quaternion.Euler(replayVehicleData.pose.rotation), 
                                                    SingletonScriptableObject<Config>.Instance.replayLerpSpeed / SingletonScriptableObject<Config>.Instance.replayFrameRate * GetLerpRotationSpeedRatio(vehicleController.transform, replayVehicleData.pose));

        // The lerp factor is replayLerpSpeed / replayFrameRate times distance/10, and Lerp clamps
        // it to 0..1. With speed 10 and rate 20, a 5-unit gap gives 0.5 × 0.5 = 0.25, while a gap
        // of 20 or more snaps straight to the recorded position.
        vehicleController.transform.position = Vector3.Lerp(
                                          vehicleController.transform.position, 
                                          replayVehicleData.pose.position, 
                                          SingletonScriptableObject<Config>.Instance.replayLerpSpeed / SingletonScriptableObject<Config>.Instance.replayFrameRate * GetLerpTransformSpeedRatio(vehicleController.transform, replayVehicleData.pose));
    }

    /// <summary>
    /// Snapshots one vehicle's position, Euler rotation, rigidbody velocities and per-wheel data.
    /// </summary>
    ReplayVehicleData RecordReplayVehicleData (VehicleController vehicleController) {

        return new ReplayVehicleData(new Pose(vehicleController.transform.position, 
                                              vehicleController.transform.rotation.eulerAngles), 
                                              new RigidbodyData(vehicleController.rb.velocity, 
                                                                vehicleController.rb.angularVelocity), 
                                                                vehicleController);
    }

    /// <summary>
    /// Returns the distance to the recorded position divided by 10, so the catch-up factor grows
    /// with the gap.
    /// </summary>
    float GetLerpTransformSpeedRatio (Transform vehicleTransform, Pose pose) {

        Debug.LogWarning("GetLerpTransformSpeedRatio " + (vehicleTransform.transform.position - pose.position).magnitude / 10f);

        return (vehicleTransform.transform.position - pose.position).magnitude / 10f;
    }

    /// <summary>
    /// Returns the magnitude of the Euler-angle difference divided by 180; for example, a 90-degree
    /// yaw gap gives 0.5.
    /// </summary>
    float GetLerpRotationSpeedRatio (Transform vehicleTransform, Pose pose) {

        Debug.LogWarning("GetLerpRotationSpeedRatio " + (vehicleTransform.transform.rotation.eulerAngles - pose.rotation).magnitude / 10f);

        return (vehicleTransform.transform.rotation.eulerAngles - pose.rotation).magnitude / 180f;
    }
}
