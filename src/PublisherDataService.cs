using System.Collections.Generic;
using PlayFab.ClientModels;
using PlayFab;
using RSG;
using UnityEngine;

public static class PublisherDataService
{
  public const string PublisherDataKey = "PublisherData";

  /// <summary>
  /// Reads the publisher's data (rate-us panel, store and mail URLs, more-games titles) from the
  /// title data, stored there as JSON.
  /// </summary>
  public static Promise<PublisherData> GetPublisherData()
  {
    var promise = new Promise<PublisherData>();

    var request = new GetTitleDataRequest { Keys = new List<string> { PublisherDataKey } };

    PlayFabClientAPI.GetTitleData(request, (result) =>
    {
      try
      {
        PublisherData publisherData = JsonUtility.FromJson<PublisherData>(result.Data[PublisherDataKey]);
        promise.Resolve(publisherData);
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
