using System;

/// <summary>
/// The player's state on one track and the last score set there.
/// </summary>
[Serializable]
public class TrackStateData
{
    public string id;
    public string state;
    public float value;

    public TrackStateData()
    {
    }

    public TrackStateData(TrackID trackID, TrackState state)
    {
        id = trackID.ToString();
        this.state = state.ToString();
    }

    public TrackState State
    {
        get { return (TrackState)Enum.Parse(typeof(TrackState), state); }
    }

    public void SetValue(float value)
    {
        this.value = value;
    }
}
