/*
 * Records a checkpoint high score. CanApply compares the run's checkpoint total with the stored
 * statistic, and Apply writes the new value locally, then pushes it to the statistic service,
 * which settles the returned promise.
 */
using RSG;

public static class CheckpointsHighScoreSystem
{
    public static bool CanApply(Player player, Level level)
    {
        Statistic statistic = player.statistics.GetStatisticByID(level.ID + ScoreType.Total);

        // A missing statistic counts as beaten; otherwise the run must be strictly higher, so a
        // tie is not saved.
        return statistic == null || statistic.value < level.play.checkpointsData.totalCheckpoints;
    }

    public static Promise Apply(Player player, Level level)
    {
        Promise promise = new Promise();

        // The new statistic is keyed by the track's leaderboard ID.
        Statistic newStat = new Statistic(DataSystem.Instance.GetTrackDataByTrackID(level.stageID,level.trackID).leaderboardID.ToString(), level.play.checkpointsData.totalCheckpoints);
        player.statistics.SetStatistic(newStat);
        StatisticService.UpdateStatistic(newStat).Then(promise.Resolve).Catch(promise.Reject);

        return promise;
    }
}
