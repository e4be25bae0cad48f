/*
 * Serializable snapshot of one vehicle for replay: its pose, its rigidbody velocities and one
 * ReplayWheelData per wheel. The constructor walks the physics wheel states and pairs each index
 * with the same index in vpWheelColliders, so that list must be at least as long as wheelState.
 */
using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class ReplayVehicleData {

    public Pose pose;
    public RigidbodyData rigidbodyData;
    public List<ReplayWheelData> wheelsData = new List<ReplayWheelData>();

    public ReplayVehicleData(Pose pose, RigidbodyData rigidbodyData, VehicleController vehicleController) { 
    
        this.pose = pose;
        this.rigidbodyData = rigidbodyData;

        for (int k = 0; k < vehicleController.vpVehicleController.wheelState.Length; k++) {

            ReplayWheelData replayWheelData = new ReplayWheelData(vehicleController.vpVehicleController.wheelState[k].angularVelocity,
                                                                  vehicleController.vpVehicleController.wheelState[k].steerAngle, 
                                                                  vehicleController.vpWheelColliders[k].wheelTransform.localRotation);
        
            wheelsData.Add(replayWheelData);
        }
    }
}
