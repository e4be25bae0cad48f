/*
 * Runs a named PlayFab CloudScript function and turns the outcome into an RSG promise. The first
 * overload exposes every request option and resolves with the function's return value; the second
 * sends only the name and optional arguments and resolves without a value. Both reject on two
 * kinds of failure: a request error from PlayFab, and a script error reported inside an otherwise
 * successful result.
 */
using RSG;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

public static class CloudScriptService
{
  public static Promise<object> ExecuteCloudScript(CloudScriptFunctionName functionName, object args, bool generatePlayStreamEvent, CloudScriptRevisionOption revisionSelection, int specificRevision)
  {
    var promise = new Promise<object>();

    var request = new ExecuteCloudScriptRequest
    {
      FunctionName = functionName.ToString(),
      FunctionParameter = args,
      GeneratePlayStreamEvent = generatePlayStreamEvent,
      RevisionSelection = revisionSelection,
      SpecificRevision = specificRevision
    };

    PlayFabClientAPI.ExecuteCloudScript(request,
      (result) =>
      {
        try
        {
          // A call that reached the server can still carry a script error in result.Error;
          // checking it first keeps a failed script from resolving the promise.
          if (result.Error != null)
          {
            promise.Reject(new System.Exception(result.Error.Message));
          }
          else
          {
            promise.Resolve(result.FunctionResult);
          }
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

  public static Promise ExecuteCloudScript(CloudScriptFunctionName functionName, object args = null)
  {
    var promise = new Promise();

    ExecuteCloudScriptRequest request;
    // With null args, FunctionParameter is left unset rather than sent as null.
    if (args == null)
    {
      request = new ExecuteCloudScriptRequest
      {
        FunctionName = functionName.ToString()
      };
    }
    else
    {
      request = new ExecuteCloudScriptRequest
      {
        FunctionName = functionName.ToString(),
        FunctionParameter = args
      };
    }

    PlayFabClientAPI.ExecuteCloudScript(request,
      (result) =>
      {
        try
        {
          if (result.Error != null)
          {
            promise.Reject(new System.Exception(result.Error.Message));
          }
          else
          {
            promise.Resolve();
          }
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
