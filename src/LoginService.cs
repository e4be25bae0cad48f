using PlayFab.ClientModels;
using PlayFab;
using RSG;

/// <summary>
/// The player's account on the game server: the guest login by device id, and linking or
/// unlinking a Facebook account.
/// </summary>
public static class LoginService
{
  /// <summary>
  /// Logs in with the custom id, making the account when none has it. Resolves with true when
  /// this login made the account.
  /// </summary>
  public static Promise<bool> LoginWithCustomID(string customID)
  {
    var promise = new Promise<bool>();

    var request = new LoginWithCustomIDRequest
    {
      CustomId = customID,
      CreateAccount = true
    };

    PlayFabClientAPI.LoginWithCustomID(request, (result) =>
    {
      promise.Resolve(result.NewlyCreated);
    },
    (error) =>
    {
      promise.Reject(new System.Exception(error.ErrorMessage));
    });

    return promise;
  }

  public static Promise LinkFacebookAccount(string accessToken)
  {
    var promise = new Promise();

    var request = new LinkFacebookAccountRequest
    {
      AccessToken = accessToken,
      ForceLink = true
    };

    PlayFabClientAPI.LinkFacebookAccount(request, (result) =>
    {
      promise.Resolve();
    },
    (error) =>
    {
      promise.Reject(new System.Exception(error.ErrorMessage));
    });

    return promise;
  }

  public static Promise UnlinkFacebookAccount()
  {
    var promise = new Promise();

    PlayFabClientAPI.UnlinkFacebookAccount(new UnlinkFacebookAccountRequest(), (result) =>
    {
      promise.Resolve();
    },
    (error) =>
    {
      promise.Reject(new System.Exception(error.ErrorMessage));
    });

    return promise;
  }
}
