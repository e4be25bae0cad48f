/*
 * Keeps a reusable pool of AI rival vehicles built from one prefab and moves them together through
 * idle, AI and disabled states. ShowAIRivals first disables the whole pool through Hide, then
 * reuses disabled vehicles or instantiates new ones to place each rival, after which Play and Stop
 * act only on vehicles that are not disabled.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AIRivalsController : BaseMonoBehaviour
{
    #region Fields

    [SerializeField]
    private GameObject prefab;

    private List<VehicleController> vehicleControllers = new List<VehicleController>();

    #endregion

    #region Properties

    /// <summary>
    /// Filters the pool and builds a new list on every access.
    /// </summary>
    public List<VehicleController> ActiveVehicleControllers => vehicleControllers.Where(controller => !controller.IsDisabled).ToList();

    #endregion

    #region BaseController Implementations

    public override void Init()
    {

    }

    #endregion

    #region AI Rivals Controller

    public void Show(List<Transform> spawnPoints)
    {
        ShowAIRivals(spawnPoints);
    }

    public void Play(TrackWaypointsController trackWaypointsController)
    {
        ActiveVehicleControllers.ForEach(controller => controller.ToAIState(trackWaypointsController));
    }

    public void Stop()
    {
        ActiveVehicleControllers.ForEach(controller => controller.ToIdleState());
    }

    public override void Hide()
    {
        vehicleControllers.ForEach(controller => controller.ToDisableState());
    }

    public void ShowAIRivals(List<Transform> spawnPoints)
    {
        Hide();

        // Starts at 1, so spawnPoints[0] is skipped; with rivalAmount 3 it uses indices 1 to 3, so
        // the list needs at least four entries.
        for (var i = 1; i < 1 + Config.Instance.rulesData.rivalAmount; i++)
        {
            var vh = vehicleControllers.FirstOrDefault(controller => controller.IsDisabled);
            if (vh == null) vh = InstantiateAIRival();

            vh.ToIdleState(spawnPoints[i]);
        }
    }

    private VehicleController InstantiateAIRival()
    {
        var vh = Instantiate(prefab, transform).GetComponent<VehicleController>();
        
        vh.Init();

        vehicleControllers.Add(vh);

        return vh;
    }

    #endregion
}
