/*
 * The player's selection for a race, namely vehicle, stage, track, mode and AI rivals, along with
 * the running play state.
 */
using System;

[Serializable]
public class Level
{
    public VehicleID vehicleID;
    public StageID stageID;
    public TrackID trackID;
    public ModeID modeID;
    public bool aiRivals;
    public Play play = new Play();

    public string ID
    {
        get
        {
            // Joins the track and mode enum names into one key.
            return trackID.ToString() + modeID.ToString();
        }
    }

    public bool HasTrackStage
    {
        get
        {
            return (stageID == StageID.OffRoadTrack || stageID == StageID.RacingTrack);
        }
    }

    /// <summary>
    /// Index 0 turns AI rivals off; any other index, negative ones included, turns them on.
    /// </summary>
    public void SetAIRivals(int index)
    {
        aiRivals = (index == 0) ? false : true;
    }
}
