/*
 * Chooses which HUD to show for a level. Every HUD is hidden first, then only the one matching the
 * level's mode is shown with its data.
 */
using UnityEngine;

public class LevelScreenHUDsController : BaseMonoBehaviour
{
    [SerializeField]
    private MapHUDController mapHUDController;

    [SerializeField]
    private TimeTrialHUDController timeTrialHUDController;

    [SerializeField]
    private CheckpointsHUDController checkpointsHUDController;

    public void Show(Level level, PlayerStateData playerStateData, CollectableBoxesData collectableBoxesData, VehicleControllerData vehicleControllerData)
    {
        Show();

        HideAll();
        
        // TimeTrial and Checkpoints take their data from level.play, while Map uses the player's
        // collectables state and the vehicle data. Any other mode leaves all HUDs hidden.
        switch(level.modeID)
        {
            case ModeID.TimeTrial:
                timeTrialHUDController.Show(level.play.timeTrialData);
            break;
            case ModeID.Checkpoints:
                checkpointsHUDController.Show(level.play.checkpointsData);
            break;
            case ModeID.Map:
                mapHUDController.Show(playerStateData.collectablesStateData, collectableBoxesData, vehicleControllerData);
                break;
        }
    }

    public override void Hide()
    {
        base.Hide();

        HideAll();
    }

    private void HideAll()
    {
        mapHUDController.Hide();
        timeTrialHUDController.Hide();
        checkpointsHUDController.Hide();
    }
}
