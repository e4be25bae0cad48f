/*
 * A map stage holding a list of map spots: Init and Show pass on to every spot after the base
 * stage work. Lookups by spot ID fall back to the first spot when no spot has that ID.
 */
using System.Collections.Generic;
using System.Linq;

public class StageMapController : StageController
{
    public List<MapSpotController> spotControllers;

    public CollectablesController collectablesController;

    public override void Init()
    {
        base.Init();

        spotControllers.ForEach(c => c.Init());
    }

    public override void Show()
    {
        base.Show();

        spotControllers.ForEach(c => c.Show());
    }

    public MapSpotController GetMapSpotControllerByMapSpotID(MapSpotID mapSpotID)
    {
        MapSpotController mapSpotController = spotControllers.FirstOrDefault(controller => controller.mapSpotID == mapSpotID);
        // Throws if spotControllers is empty, since First needs at least one element.
        return mapSpotController != null ? mapSpotController : spotControllers.First();
    }

    public void SetSpotControllersActive()
    {
        spotControllers.ForEach(controller => controller.SetActive(true));
    }
}
