/*
 * Keeps the list of stage controllers and shows one stage at a time. It also holds the ground
 * material, vehicle and AI rival controllers, which other code reaches through its singleton
 * instance. Stages enter the list through RegisterStageController and are hidden and removed when
 * unregistered, and all lookups go by StageID.
 */
using System.Collections.Generic;
using System.Linq;

public class LevelController : MonoBehaviourSingleton<LevelController>
{
    public List<StageController> stageControllers;

    public GroundMaterialsController groundMaterialsController;

    public VehiclesController vehiclesController;

    public AIRivalsController aiRivalsController;

    public void RegisterStageController(StageController stageController)
    {
        // There is no duplicate check: registering the same controller twice leaves two entries,
        // and lookups return the first match.
        stageControllers.Add(stageController);
    }

    public void UnRegisterStageController(StageID stageID)
    {
        StageController stageController = GetStageControllerByStageID(stageID);

        // Unregistering a stage that is not in the list does nothing.
        if (stageController == null)
        {
            return;
        }

        stageController.Hide();
        stageControllers.Remove(stageController);
    }

    public StageController GetStageControllerByStageID(StageID stageID)
    {
        // Returns null when no registered controller has the stage ID.
        return stageControllers.FirstOrDefault(stageController => stageController.stageID == stageID);
    }

    public void ShowStageController(VehicleType vehicleType, StageID stageID)
    {
        // Precondition: the stage must be registered. Otherwise stageController is null and the
        // Show call below fails after every stage is already hidden.
        StageController stageController = GetStageControllerByStageID(stageID);

        // Every stage, the target included, is hidden before the target is shown, so only one
        // stays visible.
        stageControllers.ForEach(controller => controller.Hide());

        groundMaterialsController.SetGroundMaterialsByVehicleType(vehicleType);

        stageController.Show();

        VFXSystem.Instance.Reset();
    }

    public void ShowStageController(VehicleType vehicleType, StageID stageID, TrackID trackID, ModeID modeID)
    {
        StageController stageController = GetStageControllerByStageID(stageID);

        stageControllers.ForEach(controller => controller.Hide());

        // This overload shows the stage with the chosen track and mode before setting ground
        // materials, the reverse of the map overload's order.
        stageController.Show(trackID, modeID);

        groundMaterialsController.SetGroundMaterialsByVehicleType(vehicleType);

        VFXSystem.Instance.Reset();
    }
}
