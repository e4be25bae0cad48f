/*
 * Saves a time-trial result with no comparison against earlier times. The run's total time goes
 * into the track's state, into the local statistic keyed by the track leaderboard ID and to the
 * statistic service, whose result settles the returned promise.
 */
using RSG;

public static class TimeTrialHighScoreSystem
{
    public static Promise Apply(Player player , Level level)
    {
        Promise promise = new Promise();

        Statistic statistic = new Statistic(DataSystem.Instance.GetTrackDataByTrackID(level.stageID, level.trackID).leaderboardID.ToString(), level.play.timeTrialData.TotalTime);
        TrackStateData trackState = player.data.stateData.GetTrackStateDataByID(level.trackID);
        trackState.SetValue(level.play.timeTrialData.TotalTime);
        player.statistics.SetStatistic(statistic);
        
        StatisticService.UpdateStatistic(statistic).Then(promise.Resolve).Catch(promise.Reject);
        
        return promise;
    }
}
