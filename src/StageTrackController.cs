/*
 * A track stage that holds several tracks. Show(trackID, modeID) turns the stage lightning on,
 * picks the track with the given ID, takes over its spawn points and shows it in the given mode.
 * Hide hides all tracks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class StageTrackController : StageController
{
    [Header("StageTrackController")]
    [SerializeField]
    List<TrackController> trackControllers;

    TrackController currentTrackController;

    public override void Init()
    {
        base.Init();

        trackControllers.ForEach(trackController => trackController.Init());

        if (cam != null)
        {
            cam.enabled = false;
        }
    }

    public override void Show(TrackID trackID, ModeID modeID)
    {
        // This calls StageController.Show(), the parameterless overload, which switches the
        // lightning on.
        base.Show();

        // A track with this ID must be in the list; otherwise this gives null and the next line
        // throws.
        currentTrackController = trackControllers.FirstOrDefault(controller => controller.trackID == trackID);
        // Replaces the stage's spawn points with the chosen track's points, so code reading
        // spawnPoints afterwards uses that track.
        spawnPoints = currentTrackController.spawnPoints;

        currentTrackController.Show(modeID);
    }

    public override void Hide()
    {
        base.Hide();

        trackControllers.ForEach(trackController => trackController.Hide());
    }

    public TrackController GetTrackControllerByTrackID(TrackID trackID)
    {
        // Returns null when no track has the given ID.
        return trackControllers.FirstOrDefault(controller => controller.trackID == trackID);
    }
}
