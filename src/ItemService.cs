/*
 * Updates the custom data of one inventory item instance by calling the
 * UpdateUserInventoryItemCustomData CloudScript function with the instance id and a string map.
 */
using RSG;
using PlayFab.ClientModels;
using PlayFab;
using UnityEngine;
using System.Collections.Generic;

public static class ItemService
{
  public static Promise UpdateItemCustomData(string instanceID, Dictionary<string, string> data)
  {
    var promise = new Promise();

    var request = new ExecuteCloudScriptRequest
    {
      FunctionName = "UpdateUserInventoryItemCustomData",
      FunctionParameter = new
      {
        instanceID = instanceID,
        data = data
      }
    };

    PlayFabClientAPI.ExecuteCloudScript(request,
      (result) =>
      {
        if (result.Error == null)
        {
          promise.Resolve();
        }
        else
        {
          // On a script error, the script's log messages and error code are written as Unity
          // warnings before the promise is rejected with the error message.
          result.Logs.ForEach(log =>
          {
            Debug.LogWarning(log.Message);
          });
          Debug.LogWarning(result.Error.Error);
          promise.Reject(new System.Exception(result.Error.Message));
        }
      },
      (error) =>
      {
        promise.Reject(new System.Exception(error.ErrorMessage));
      });

    return promise;
  }
}
