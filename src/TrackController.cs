using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One track of a track stage: its spawn points (0 is the player's, 1.. the rivals'), its
/// waypoints and its start, finish-line and checkpoint triggers.
/// </summary>
public class TrackController : BaseMonoBehaviour
{
    #region Fields

    public TrackID trackID;

    /// <summary>
    /// Spawn points; the stage shares this list while the track is shown.
    /// </summary>
    public List<Transform> spawnPoints;

    public TrackWaypointsController waypointsController;

    /// <summary>
    /// Start, finish-line and checkpoint triggers; each one's type says in which mode it shows.
    /// </summary>
    [SerializeField]
    private List<TrackPointController> trackPointControllers;

    #endregion

    #region Methods

    /// <summary>
    /// Init method.
    /// </summary>
    public override void Init()
    {
        base.Init();

        trackPointControllers.ForEach(controller => controller.Init());
    }

    /// <summary>
    /// Show method.
    /// Shows the track with the triggers its mode uses: the finish line for a time trial, the
    /// start and the checkpoints for checkpoints. Checkpoints taken in a previous run show again.
    /// </summary>
    public void Show(ModeID modeID)
    {
        base.Show();

        trackPointControllers.ForEach(controller =>
        {
            if (IsUsedInMode(controller.trackPointType, modeID))
            {
                controller.Show();
            }
            else
            {
                controller.Hide();
            }
        });
    }

    /// <summary>
    /// IsUsedInMode method.
    /// </summary>
    private static bool IsUsedInMode(TrackPointType trackPointType, ModeID modeID)
    {
        switch (trackPointType)
        {
            case TrackPointType.FinishLine:
                return modeID == ModeID.TimeTrial;
            default:
                return modeID == ModeID.Checkpoints;
        }
    }

    #endregion
}
