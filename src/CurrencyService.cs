/*
 * Reads and changes the player's PlayFab virtual currency balances, returning results as RSG
 * promises of the game's Currency type, and converts PlayFab currency maps into Currency lists.
 */
using System.Collections.Generic;
using PlayFab.ClientModels;
using PlayFab;
using RSG;

public static class CurrencyService
{
  /// <summary>
  /// Fetches the whole user inventory only to read one balance; a currency code absent from the
  /// VirtualCurrency map throws KeyNotFoundException and rejects the promise.
  /// </summary>
  public static Promise<Currency> GetCurrency(CurrencyCode currencyCode)
  {
    var promise = new Promise<Currency>();

    var request = new GetUserInventoryRequest();

    PlayFabClientAPI.GetUserInventory(request, (result) =>
    {
      try
      {
        Currency currency = new Currency(currencyCode, result.VirtualCurrency[currencyCode.ToString()]);
        promise.Resolve(currency);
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

  public static Promise<Currency> SubstractCurrency(CurrencyCode currencyCode, int amount)
  {
    var promise = new Promise<Currency>();

    var request = new SubtractUserVirtualCurrencyRequest
    {
      VirtualCurrency = currencyCode.ToString(),
      Amount = amount
    };

    PlayFabClientAPI.SubtractUserVirtualCurrency(request, (result) =>
    {
      // The resolved Currency carries the new balance reported by PlayFab, not the amount
      // subtracted; e.g. subtracting 30 from 100 resolves with 70.
      promise.Resolve(new Currency(
        (CurrencyCode)System.Enum.Parse(typeof(CurrencyCode), result.VirtualCurrency),
        result.Balance
      ));
    },
    (error) =>
    {
      promise.Reject(new System.Exception(error.ErrorMessage));
    });

    return promise;
  }

  public static Promise<Currency> IncreaseCurrency(CurrencyCode currencyCode, int amount)
  {
    var promise = new Promise<Currency>();

    var request = new AddUserVirtualCurrencyRequest
    {
      VirtualCurrency = currencyCode.ToString(),
      Amount = amount
    };

    PlayFabClientAPI.AddUserVirtualCurrency(request, (result) =>
    {
      // As with subtraction, the result holds the balance after the addition.
      promise.Resolve(new Currency(
        (CurrencyCode)System.Enum.Parse(typeof(CurrencyCode), result.VirtualCurrency),
        result.Balance
      ));
    },
    (error) =>
    {
      promise.Reject(new System.Exception(error.ErrorMessage));
    });

    return promise;
  }

  /// <summary>
  /// Every key must name a CurrencyCode member, or Enum.Parse throws and no list is returned.
  /// </summary>
  public static List<Currency> CurrenciesFromPlayFabCurrencies(Dictionary<string, int> playFabCurrencies)
  {
    var currencies = new List<Currency>();

    foreach (var playFabCurrency in playFabCurrencies)
    {
      currencies.Add(
        new Currency((CurrencyCode)System.Enum.Parse(typeof(CurrencyCode), playFabCurrency.Key), playFabCurrency.Value)
      );
    }

    return currencies;
  }
}
