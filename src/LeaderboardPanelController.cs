/*
 * Shows a track's leaderboard. It first shows the cached copy held by `DataSystem`, then requests
 * a new copy from `LeaderboardsService`, caches it and shows it again. The list of row controllers
 * starts with the ones set in the editor and grows by cloning the first row when a board has more
 * entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeaderboardPanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    List<LeaderboardEntryPanelController> entryPanelControllers;
    #endregion

    #region METHODS
    public void Show(Level level)
    {
        // Clears the rows of the previous track first. If nothing is cached, the panel stays
        // hidden until `Reload` succeeds.
        Hide();

        Leaderboard leaderboard = DataSystem.Instance.GetLeaderboardByID(
                                                        DataSystem.Instance.GetTrackDataByTrackID
                                                            (level.stageID, level.trackID).leaderboardID.ToString());
        if (leaderboard != null)
            Show(leaderboard);

        Reload(level);
    }

    public void Show(Leaderboard leaderboard)
    {
        base.Show();

        ShowEntryPanelControllers(leaderboard);
    }

    public override void Hide()
    {
        base.Hide();

        entryPanelControllers.ForEach(controller => controller.Hide());
    }

    public void Reload(Level level)
    {
        // Modes without a leaderboard make no request, so the panel keeps what the cached branch
        // showed.
        if (!DataSystem.Instance.GetModeDataByID(level.modeID).hasLeaderboard)
            return;

        // The request is asynchronous. A non-null result replaces the cached copy in `DataSystem`
        // before it is shown, so the next `Show(Level)` starts from it.
        LeaderboardsService.GetLeaderboard(
            DataSystem.Instance.GetTrackDataByTrackID(
                level.stageID, level.trackID).leaderboardID.ToString()).Then(
                    lead => 
                    { 
                        if (lead == null)
                            return;

                        DataSystem.Instance.SetLeaderboard(lead);
                        Show(lead);
                    }).
                    Catch(ex => 
                    {
                        // The level ID and the `Total` score type name are appended to the error
                        // message, with no separator.
                        Debug.LogException(new Exception(ex.Message + level.ID + ScoreType.Total.ToString()));
                    });
    }

    private void ShowEntryPanelControllers(Leaderboard leaderboard)
    {
        entryPanelControllers.ForEach(controller => controller.Hide());

        // Rows are reused by index and new ones are added one at a time. With 3 rows and 5
        // entries, rows are cloned at `i` = 3 and `i` = 4. This needs at least one row in the
        // list.
        for (int i = 0; i < leaderboard.entries.Count; i++)
        {
            if (i == entryPanelControllers.Count)
                InstantiateEntryPanelController();

            // A board counts as time trial when its ID contains the `TimeTrial` mode name.
            if(leaderboard.id.Contains(ModeID.TimeTrial.ToString()))
            {
                entryPanelControllers[i].Show(leaderboard.entries[i],true);
            }
            else
            {
                entryPanelControllers[i].Show(leaderboard.entries[i],false);
            }
        }
    }

    private void InstantiateEntryPanelController()
    {
        // The clone is placed under the same parent as the first row, so it joins the same list
        // layout.
        LeaderboardEntryPanelController newEntryPanelController = Instantiate(entryPanelControllers[0], entryPanelControllers[0].transform.parent).GetComponent<LeaderboardEntryPanelController>();
        entryPanelControllers.Add(newEntryPanelController);
    }
    #endregion
}
