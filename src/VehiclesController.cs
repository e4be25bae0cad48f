using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// VehiclesController class.
/// This is responsible for vehicles.
/// </summary>
public class VehiclesController : BaseMonoBehaviour
{
    #region Fields

    /// <summary>
    /// Prefabs of vehicles.
    /// </summary>
    [SerializeField]
    private List<GameObject> prefabs = new List<GameObject>();

    /// <summary>
    /// Instances of vehicle controllers.
    /// </summary>
    private List<VehicleController> vehicleControllers = new List<VehicleController>();

    /// <summary>
    /// Instances of vehicle controllers of multiplayer.
    /// </summary>
    private List<VehicleController> multiplayerVehicleControllers = new List<VehicleController>();

    /// <summary>
    /// Controller of the currently shown vehicle.
    /// </summary>
    public VehicleController currentVehicleController;

    #endregion

    #region Methods

    /// <summary>
    /// Show method.
    /// </summary>
    public void Show(VehicleID currentVehicleID, VehicleData vehicleData, bool multiplayer = false)
    {
        if (multiplayer)
        {
            // Each vehicle ID is instantiated at most once per list and reused on later calls.
            if (!multiplayerVehicleControllers.Any((vehicle) => vehicle.data.id == currentVehicleID))
            {
                InstantiateMultiplayerVehicle(currentVehicleID);
            }
            // This sets currentVehicleController, which ShowVehicle dereferences. If no controller
            // here has this ID, the field keeps its previous value, which is null after Hide.
            SetCurrentVehicleActive(multiplayerVehicleControllers, currentVehicleID);
        }
        else
        {
            if (!vehicleControllers.Any((vehicle) => vehicle.data.id == currentVehicleID))
            {
                InstantiateVehicle(currentVehicleID);
            }
            SetCurrentVehicleActive(vehicleControllers, currentVehicleID);
        }
        ShowVehicle(vehicleData);
    }

    /// <summary>
    /// Hide method.
    /// </summary>
    public override void Hide()
    {
        HideAll();
    }

    /// <summary>
    /// InstantiationVehicle method.
    /// Instantiates a vehicle with specific id.
    /// </summary>
    private void InstantiateVehicle(VehicleID currentVehicleID)
    {
        // Prefabs are indexed by the VehicleID's integer value, so prefab order must match the
        // enum order. An out-of-range ID throws.
        VehicleController currentVehicle = Instantiate(prefabs[(int)currentVehicleID], transform).GetComponent<VehicleController>();
        // Init runs before the controller is added, so the list holds only initialized vehicles.
        currentVehicle.Init();
        vehicleControllers.Add(currentVehicle);
    }

    /// <summary>
    /// InstantiateMultiplayerVehicle method.
    /// Instantiates a vehicle of multiplayer with specific id.
    /// </summary>
    private void InstantiateMultiplayerVehicle(VehicleID currentVehicleID)
    {
    }

    /// <summary>
    /// HideAll methot.
    /// Sets disable state in all instantiate vehicles.
    /// </summary>
    private void HideAll()
    {
        if (vehicleControllers.Any())
        {
            vehicleControllers.ForEach((vehicleController) =>
            {
                vehicleController.ToDisableState();
            });
        }
        if (multiplayerVehicleControllers.Any())
        {
            multiplayerVehicleControllers.ForEach((vehicleController) =>
            {
                vehicleController.ToDisableState();
            });
        }
        // After this, no vehicle is current until Show or SetCurrentVehicleActive picks one.
        currentVehicleController = null;
    }

    /// <summary>
    /// ShowVehicle method.
    /// Starts showing process of the vehicle.
    /// </summary>
    public void ShowVehicle(VehicleData vehicleData)
    {
        // Throws if no current vehicle is set.
        currentVehicleController.vehicleCustomizationController.Show(vehicleData.customizations);
        currentVehicleController.SetVehicleStats(vehicleData.stats);
    }

    /// <summary>
    /// SetCurrentVehicleActive method.
    /// </summary>
    public void SetCurrentVehicleActive(List<VehicleController> controllers, VehicleID currentVehicleID)
    {
        // Every other controller is disabled. The matching one is only recorded, and its state is
        // not changed here.
        controllers.ForEach((controller) =>
        {
            if (controller.data.id == currentVehicleID)
            {
                currentVehicleController = controller;
            }
            else
            {
                controller.ToDisableState();
            }
        });
    }

    #endregion
}
