/*
 * Fills one leaderboard row with the rank, the upper-cased player name and the score. A time-trial
 * score is formatted as a time; any other score is shown as a plain number.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardEntryPanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    Text positionText;
    [SerializeField]
    Text userDisplayNameText;
    [SerializeField]
    Text valueText;
    #endregion

    #region METHODS
    public void Show(LeaderboardEntry entry, bool isTimeTrial = false)
    {
        base.Show();

        positionText.text = entry.PositionDisplayName;
        userDisplayNameText.text = entry.user.DisplayName.ToUpper();

        // Time-trial values are milliseconds and are formatted by `MagnitudeUtility`. Other values
        // use `ToString` directly.
        if(isTimeTrial)
        {
            valueText.text = MagnitudeUtility.DisplayMillis(entry.value);
        }
        else
        {
            valueText.text = entry.value.ToString();
        }
    }
    #endregion
}
