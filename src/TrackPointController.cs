using UnityEngine;

/// <summary>
/// A start, finish-line or checkpoint trigger of a track. The player's car (layer 8) entering it
/// raises PlayerTriggerEnterEventHandler with the point's type.
/// </summary>
public class TrackPointController : BaseMonoBehaviour
{
    #region Fields

    /// <summary>
    /// Empty default handler lets the event be raised with no null check.
    /// </summary>
    public static event OnPlayerTriggerEnterEventHandler PlayerTriggerEnterEventHandler = (trackPointType) => { };

    public delegate void OnPlayerTriggerEnterEventHandler(TrackPointType trackPointType);

    /// <summary>
    /// What this point is on its track.
    /// </summary>
    public TrackPointType trackPointType;

    #endregion

    #region Unity lifecycle

    /// <summary>
    /// Layer 8 marks the player. A checkpoint counts once per run: it hides until its track is
    /// shown again.
    /// </summary>
    private void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.layer != 8)
        {
            return;
        }

        PlayerTriggerEnterEventHandler(trackPointType);

        if (trackPointType == TrackPointType.Checkpoint)
        {
            Hide();
        }
    }

    #endregion
}
