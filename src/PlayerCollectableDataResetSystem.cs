/*
 * Resets the player's collectables state when the box set's UpdatedAt differs from the one stored
 * in that state. Apply reinitialises the state with the boxes' timestamp, so CanApply turns false
 * afterwards, then saves only the StateData section.
 */
using RSG;

public static class PlayerCollectableDataResetSystem
{
    public static bool CanApply(CollectableBoxesData collectableBoxesData, PlayerData playerData)
    {
        return collectableBoxesData.UpdatedAt != playerData.stateData.collectablesStateData.UpdatedAt;
    }

    public static Promise Apply(CollectableBoxesData collectableBoxesData, PlayerData playerData, Session session)
    {
        Promise promise= new Promise();

        playerData.stateData.collectablesStateData.Init(collectableBoxesData.updatedAt);

        PlayerDataService.SetPlayerData(new System.Collections.Generic.List<string>() { "StateData" }, playerData).Then(promise.Resolve).Catch(promise.Reject);

        return promise;
    }
}
