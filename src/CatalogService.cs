/*
 * Fetches the item catalog from PlayFab and converts its items into the game's own catalog types,
 * wrapping each asynchronous call in an RSG promise. GetCatalog and GetCatalogItem request the
 * catalog version set in Config and pass raw items to CatalogItemFromPlayFabCatalogItem. That
 * method chooses a subtype by ItemClass and reads the subtype's fields from Tags, CustomData and
 * bundle contents. CatalogFromPlayFabCatalog then files each parsed item into the list for its
 * class.
 */
using System.Collections.Generic;
using System.Linq;
using RSG;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

public static class CatalogService
{
  const string CATALOG_ITEM_ERROR_MESSAGE = "There's been and error loading this game catalog item!";

  public static Promise<Catalog> GetCatalog()
  {
    var promise = new Promise<Catalog>();

    var request = new GetCatalogItemsRequest { CatalogVersion = Config.Instance.catalogVersion };

    PlayFabClientAPI.GetCatalogItems(request, (result) =>
    {
      try
      {
        // A bad tag, class name or JSON field throws here, and the catch turns it into a rejection
        // of the whole catalog.
        Catalog catalog = CatalogFromPlayFabCatalog(result.Catalog);
        promise.Resolve(catalog);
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

  /// <summary>
  /// Downloads the full catalog and scans it for the first item whose ItemId equals id, so each
  /// call costs a complete catalog request.
  /// </summary>
  public static Promise<CatalogItem> GetCatalogItem(string id)
  {
    var promise = new Promise<CatalogItem>();

    var request = new GetCatalogItemsRequest { CatalogVersion = Config.Instance.catalogVersion };

    PlayFabClientAPI.GetCatalogItems(request, (result) =>
    {
      var item = result.Catalog.FirstOrDefault(
        (catalogItem) =>
      {
        return catalogItem.ItemId == id;
      });

      // Unlike CatalogFromPlayFabCatalog, this path keeps an item with an empty ItemClass and
      // returns it as a plain CatalogItem of class Unknown; no match rejects with the fixed
      // message.
      if (item != null)
      {
        try
        {
          promise.Resolve(CatalogItemFromPlayFabCatalogItem(item));
        }
        catch (System.Exception ex)
        {
          promise.Reject(ex);
        }
      }
      else
      {
        promise.Reject(new System.Exception(CATALOG_ITEM_ERROR_MESSAGE));
      }
    },
    (error) =>
    {
      promise.Reject(new System.Exception(error.ErrorMessage));
    });

    return promise;
  }

  /// <summary>
  /// Items with a null or empty ItemClass are skipped before parsing, and a parsed class with no
  /// case below is dropped.
  /// </summary>
  public static Catalog CatalogFromPlayFabCatalog(List<PlayFab.ClientModels.CatalogItem> catalogItems)
  {
    Catalog catalog = new Catalog();

    catalogItems.ForEach((catalogItem) =>
    {
      if (!string.IsNullOrEmpty(catalogItem.ItemClass))
      {
        CatalogItem parsedCatalogItem = CatalogItemFromPlayFabCatalogItem(catalogItem);

        // Each as cast matches the subtype CatalogItemFromPlayFabCatalogItem builds for that
        // class, such as CatalogBundle for Prize; customizations, setups and kits stay plain
        // CatalogItem values.
        switch (parsedCatalogItem.itemClass)
        {
          case ItemClass.Prize:
            catalog.prizes.Add(parsedCatalogItem as CatalogBundle);
            break;

          case ItemClass.IAPItem:
            catalog.iapItems.Add(parsedCatalogItem as CatalogIAPItem);
            break;

          case ItemClass.Vehicle:
            catalog.vehicles.Add(parsedCatalogItem as CatalogVehicle);
            break;

          case ItemClass.Part:
            catalog.parts.Add(parsedCatalogItem as CatalogPart);
            break;

          case ItemClass.VehicleCustomization:
            catalog.customizations.Add(parsedCatalogItem);
            break;

          case ItemClass.VehicleSetup:
            catalog.setups.Add(parsedCatalogItem);
            break;

          case ItemClass.CurrencyBundle:
            catalog.currencyBundles.Add(parsedCatalogItem as CatalogBundle);
            break;
          case ItemClass.VehicleKit:
            catalog.kits.Add(parsedCatalogItem);
            break;

          case ItemClass.StatBundle:
            catalog.statBundles.Add(parsedCatalogItem as CatalogStatBundle);
            break;
        }
      }
    });

    return catalog;
  }

  public static CatalogItem CatalogItemFromPlayFabCatalogItem(PlayFab.ClientModels.CatalogItem catalogItem)
  {
    // Enum.Parse is case-sensitive and throws for a name that is not an ItemClass member.
    var itemClass = string.IsNullOrEmpty(catalogItem.ItemClass) ? ItemClass.Unknown : (ItemClass)System.Enum.Parse(typeof(ItemClass), catalogItem.ItemClass);

    CatalogItem parsedCatalogItem;
    switch (itemClass)
    {
      case ItemClass.IAPItem:
        parsedCatalogItem = CatalogIAPItemFromPlayFabCatalogItem(catalogItem);
        break;

      case ItemClass.Prize:
        // Prize and currency bundle items take their contents from
        // Bundle.BundledVirtualCurrencies, so they need bundle data.
        parsedCatalogItem = new CatalogBundle(
          itemClass, catalogItem.ItemId, catalogItem.DisplayName, catalogItem.Description,
          GetCurrenciesFromPlayFabCurrencies(catalogItem.Bundle.BundledVirtualCurrencies)
        );
        break;

      case ItemClass.Vehicle:
        parsedCatalogItem = CatalogVehicleFromPlayFabCatalogItem(catalogItem);
        break;

      case ItemClass.Part:
        parsedCatalogItem = CatalogPartFromPlayFabCatalogItem(catalogItem);
        break;

      case ItemClass.VehicleCustomization:
        parsedCatalogItem = new CatalogItem(
          itemClass, catalogItem.ItemId, catalogItem.DisplayName, catalogItem.Description
        );
        break;

      case ItemClass.VehicleSetup:
        parsedCatalogItem = new CatalogItem(
          itemClass, catalogItem.ItemId, catalogItem.DisplayName, catalogItem.Description
        );
        break;
      case ItemClass.CurrencyBundle:
        parsedCatalogItem = new CatalogBundle(
          itemClass, catalogItem.ItemId, catalogItem.DisplayName, catalogItem.Description,
          GetCurrenciesFromPlayFabCurrencies(catalogItem.Bundle.BundledVirtualCurrencies)
        );
        break;

      case ItemClass.VehicleKit:
        parsedCatalogItem = new CatalogItem(
          itemClass, catalogItem.ItemId, catalogItem.DisplayName, catalogItem.Description
        );
        break;

      case ItemClass.StatBundle:
        parsedCatalogItem = CatalogStatBundleFromPlayFabCatalogItem(catalogItem);
        break;

      default:
        parsedCatalogItem = new CatalogItem(
          itemClass, catalogItem.ItemId, catalogItem.DisplayName, catalogItem.Description
        );
        break;
    }

    // When the price map is null, the price set by the constructor is kept.
    if (catalogItem.VirtualCurrencyPrices != null)
    {
      parsedCatalogItem.price = GetPriceFromPlayFabCurrencies(catalogItem.VirtualCurrencyPrices);
    }

    return parsedCatalogItem;
  }

  /// <summary>
  /// Tags[0] must parse as a bool (true or false, in any case) and sets noAds.
  /// </summary>
  public static CatalogIAPItem CatalogIAPItemFromPlayFabCatalogItem(PlayFab.ClientModels.CatalogItem catalogItem)
  {
    return new CatalogIAPItem(
      ItemClass.IAPItem, catalogItem.ItemId, catalogItem.DisplayName, catalogItem.Description,
      GetCurrenciesFromPlayFabCurrencies(catalogItem.Bundle.BundledVirtualCurrencies)
    ) { noAds = bool.Parse(catalogItem.Tags[0]) };
  }

  /// <summary>
  /// Tags must hold the VehicleType at index 0 and the required LicenseID at index 1, and
  /// CustomData must be JSON for CatalogVehicleData; its customizations and stats go into a
  /// VehicleData keyed by the item's ItemId.
  /// </summary>
  public static CatalogVehicle CatalogVehicleFromPlayFabCatalogItem(PlayFab.ClientModels.CatalogItem catalogItem)
  {
    VehicleType vehicleType = (VehicleType)System.Enum.Parse(typeof(VehicleType), catalogItem.Tags[0]);
    LicenseID requiredLicense = (LicenseID)System.Enum.Parse(typeof(LicenseID), catalogItem.Tags[1]);

    CatalogVehicleData vehicleData = JsonUtility.FromJson<CatalogVehicleData>(catalogItem.CustomData);
    VehicleData playableVehicleData = new VehicleData(
      catalogItem.ItemId, vehicleData.customizations, vehicleData.stats
    );

    return new CatalogVehicle(
      ItemClass.Vehicle, catalogItem.ItemId, catalogItem.DisplayName, catalogItem.Description,
       vehicleType, requiredLicense, playableVehicleData
    );
  }

  public static CatalogPart CatalogPartFromPlayFabCatalogItem(PlayFab.ClientModels.CatalogItem catalogItem)
  {
    // Tags[0] names the PartID and Tags[1] the VehicleType paired with it.
    PartID part = (PartID)System.Enum.Parse(typeof(PartID), catalogItem.Tags[0]);
    VehicleType vehicle = (VehicleType)System.Enum.Parse(typeof(VehicleType), catalogItem.Tags[1]);

    return new CatalogPart(
      ItemClass.Part, catalogItem.ItemId, catalogItem.DisplayName, catalogItem.Description,
       part, vehicle
    );
  }

  /// <summary>
  /// Tags[0] names a StatID and Tags[1] holds an integer upgrade level; with a second tag of "2"
  /// the Stat gets the StatID's name, the constant 100 and level 2.
  /// </summary>
  public static CatalogStatBundle CatalogStatBundleFromPlayFabCatalogItem(PlayFab.ClientModels.CatalogItem catalogItem)
  {
    StatID statID = (StatID)System.Enum.Parse(typeof(StatID), catalogItem.Tags[0]);
    int upgradeLvl = int.Parse(catalogItem.Tags[1]);
    Stat stats = new Stat(statID.ToString(), 100, upgradeLvl);

    return new CatalogStatBundle(
      ItemClass.StatBundle, catalogItem.ItemId, catalogItem.DisplayName, catalogItem.Description, stats
    );
  }

  /// <summary>
  /// Takes the first entry of the ordered list below; if none of the three codes is present,
  /// FirstOrDefault yields the default Currency value.
  /// </summary>
  private static Currency GetPriceFromPlayFabCurrencies(Dictionary<string, uint> playFabCurrency)
  {
    return GetCurrenciesFromPlayFabCurrencies(playFabCurrency).FirstOrDefault();
  }

  /// <summary>
  /// Only CO, WR and XP are read, in that order, and other keys are ignored; e.g. {WR: 50, CO: 10}
  /// becomes [CO 10, WR 50], so the price would be CO 10.
  /// </summary>
  private static List<Currency> GetCurrenciesFromPlayFabCurrencies(Dictionary<string, uint> playFabCurrency)
  {
    var currencies = new List<Currency>();

    uint price = 0;

    if (playFabCurrency.TryGetValue(CurrencyCode.CO.ToString(), out price))
    {
      currencies.Add(new Currency(CurrencyCode.CO, (int)price));
    }

    if (playFabCurrency.TryGetValue(CurrencyCode.WR.ToString(), out price))
    {
      currencies.Add(new Currency(CurrencyCode.WR, (int)price));
    }

    if (playFabCurrency.TryGetValue(CurrencyCode.XP.ToString(), out price))
    {
      currencies.Add(new Currency(CurrencyCode.XP, (int)price));
    }

    return currencies;
  }
}
