/*
 * Loads the collectable boxes configuration from PlayFab title data under one key and parses its
 * JSON with Unity's JsonUtility into CollectableBoxesData.
 */
using System.Collections.Generic;
using PlayFab.ClientModels;
using PlayFab;
using RSG;
using UnityEngine;

public static class CollectableBoxesDataService
{
  public const string CollectableBoxesDataKey = "CollectableBoxesData";

  public static Promise<CollectableBoxesData> GetCollectableBoxesData()
  {
    var promise = new Promise<CollectableBoxesData>();

    var request = new GetTitleDataRequest { Keys = new List<string> { CollectableBoxesDataKey } };

    PlayFabClientAPI.GetTitleData(request, (result) =>
    {
      try
      {
        // A missing key throws KeyNotFoundException from the indexer, which the catch turns into a
        // rejection.
        CollectableBoxesData collectableBoxes = JsonUtility.FromJson<CollectableBoxesData>(result.Data[CollectableBoxesDataKey]);
        promise.Resolve(collectableBoxes);
      }
      catch (System.Exception ex)
      {
        promise.Reject(ex);
      }
    },
    (error) =>
    {
      promise.Reject(new System.Exception(error.ErrorMessage));
    });

    return promise;
  }
}
