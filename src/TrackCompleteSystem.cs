/*
 * Completes a track. CanApply allows this when the track has no state yet or is Available. Apply
 * marks the state Complete, grants every prize currency locally and on the server, and resolves
 * with null once all grants succeed.
 */
using RSG;

public static class TrackCompleteSystem
{
    public static bool CanApply(Player player, Level level)
    {
        TrackStateData trackState = player.data.stateData.GetTrackStateDataByID(level.trackID);
        return trackState == null || trackState.State == TrackState.Available;
    }

    public static Promise<Item> Apply(Player player, Level level, CatalogBundle prize)
    {
        Promise<Item> promise = new Promise<Item>();

        TrackStateData trackState = player.data.stateData.GetTrackStateDataByID(level.trackID);
        trackState.state = TrackState.Complete.ToString();

        // count drops by one per successful grant: with two currencies, the first success leaves 1
        // and the second reaches 0 and resolves, while any failure rejects.
        int count = prize.bundledCurrencies.Count;
        prize.bundledCurrencies.ForEach(c => {

            player.currencies.IncreaseCurrency(c);
            CurrencyService.IncreaseCurrency(c.code, c.value)
                           .Then(currency => { if (--count == 0) promise.Resolve(null); })
                           .Catch(promise.Reject);
        });

        return promise;
    }
}
