/*
 * Replaces the vehicle physics ground materials with the racing set or the off-road set, chosen by
 * vehicle type.
 */
using UnityEngine;
using VehiclePhysics;

public class GroundMaterialsController : MonoBehaviour
{
	[SerializeField] private VPGroundMaterialManager vpGroundMaterialManager;
	[SerializeField] private GroundMaterial[] racingGroundMaterials;
	[SerializeField] private GroundMaterial[] offRoadGroundMaterials;

	private VehicleType vehicleType;

	public void SetGroundMaterialsByVehicleType(VehicleType vehicleType)
	{
		// Returns early when the type is unchanged, so the array is rebuilt only when the type
		// actually changes.
		if (this.vehicleType == vehicleType) return;

		// The new array keeps the manager's current length and is filled by index, so each source
		// array must have at least that many entries.
		vpGroundMaterialManager.groundMaterials = new VehiclePhysics.GroundMaterial[vpGroundMaterialManager.groundMaterials.Length];

		switch (vehicleType)
		{
			case VehicleType.Racing:
				for (int i = 0; i < vpGroundMaterialManager.groundMaterials.Length; i++)
				{
					vpGroundMaterialManager.groundMaterials[i] = racingGroundMaterials[i];
				}
				break;
			case VehicleType.OffRoad:
				for (int i = 0; i < vpGroundMaterialManager.groundMaterials.Length; i++)
				{
					vpGroundMaterialManager.groundMaterials[i] = offRoadGroundMaterials[i];
				}
				break;
			default:
				break;
		}

		// The type is recorded after the copy, so the next call can compare against it.
		this.vehicleType = vehicleType;
	}
}
