using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Where the player is: the selected vehicle, the last map spot, the boxes taken and the tracks'
/// states.
/// </summary>
[Serializable]
public class PlayerStateData
{
    public VehicleID vehicleID;
    public MapSpotID mapSpotID;
    public CollectablesStateData collectablesStateData = new CollectablesStateData();
    public List<TrackStateData> tracksStateData = new List<TrackStateData>();

    /// <summary>
    /// A track with no entry yet gets an Available one, so the result is never null.
    /// </summary>
    public TrackStateData GetTrackStateDataByID(TrackID trackID)
    {
        TrackStateData trackStateData = tracksStateData.FirstOrDefault(data => data.id == trackID.ToString());
        if (trackStateData == null)
        {
            trackStateData = new TrackStateData(trackID, TrackState.Available);
            tracksStateData.Add(trackStateData);
        }
        return trackStateData;
    }
}
