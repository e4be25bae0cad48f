/*
 * Reads, consumes and buys player inventory items through PlayFab, with each call returning an RSG
 * promise, and converts PlayFab item instances into the game's Item and Inventory types.
 * GetInventory and PurchaseItem both route raw instances through ItemFromPlayFabItem, which
 * resolves the item class and use count.
 */
using System.Collections.Generic;
using PlayFab.ClientModels;
using PlayFab;
using RSG;

public static class InventoryService
{
  const string INVENTORY_ERROR_MESSAGE = "There's been and error loading the player's inventory!";
  const string CONSUME_ITEM_ERROR_MESSAGE = "There's been and error consuming this catalog item!";
  const string PURCHASE_ITEM_ERROR_MESSAGE = "There's been and error purchasing this catalog item!";

  public static Promise<Inventory> GetInventory()
  {
    var promise = new Promise<Inventory>();

    var request = new GetUserInventoryRequest();

    PlayFabClientAPI.GetUserInventory(request, (result) =>
    {
      try
      {
        Inventory inventory = InventoryFromPlayFabInventory(result.Inventory);
        promise.Resolve(inventory);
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
  /// Consumes count uses (default 1) from the item instance identified by instanceID; the success
  /// handler still rejects if PlayFab hands back a null result.
  /// </summary>
  public static Promise ConsumeItem(string instanceID, int count = 1)
  {
    var promise = new Promise();

    var request = new ConsumeItemRequest
    {
      ItemInstanceId = instanceID,
      ConsumeCount = count
    };

    PlayFabClientAPI.ConsumeItem(request,
      (result) =>
      {
        if (result != null)
        {
          promise.Resolve();
        }
        else
        {
          promise.Reject(new System.Exception(CONSUME_ITEM_ERROR_MESSAGE));
        }
      },
      (error) =>
      {
        promise.Reject(new System.Exception(error.ErrorMessage));
      });

    return promise;
  }

  /// <summary>
  /// Buys itemID from the configured catalog version with the given currency and price, which
  /// default to CO and 0; both are sent to PlayFab unchanged.
  /// </summary>
  public static Promise<Item> PurchaseItem(string itemID, CurrencyCode currencyCode = CurrencyCode.CO, int price = 0)
  {
    var promise = new Promise<Item>();

    var request = new PurchaseItemRequest
    {
      CatalogVersion = Config.Instance.catalogVersion,
      ItemId = itemID,
      Price = price,
      VirtualCurrency = currencyCode.ToString()
    };

    PlayFabClientAPI.PurchaseItem(request, (result) =>
    {
      try
      {
        // Only the first granted instance is converted and returned, even when the purchase grants
        // several.
        Item inventoryItem = ItemFromPlayFabItem(result.Items[0]);
        promise.Resolve(inventoryItem);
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
  /// Only Prize and Vehicle items are kept; instances with an empty ItemClass and every other class
  /// are left out, though an unrecognised class name still makes Enum.Parse throw.
  /// </summary>
  public static Inventory InventoryFromPlayFabInventory(List<ItemInstance> playFabInventory)
  {
    Inventory inventory = new Inventory();

    foreach (var playFabItem in playFabInventory)
    {
      if (!string.IsNullOrEmpty(playFabItem.ItemClass))
      {
        ItemClass itemClass = string.IsNullOrEmpty(playFabItem.ItemClass) ? ItemClass.Unknown : (ItemClass)System.Enum.Parse(typeof(ItemClass), playFabItem.ItemClass);
        switch (itemClass)
        {
          case ItemClass.Prize:
            inventory.prizes.Add(ItemFromPlayFabItem(itemClass, playFabItem));
            break;

          case ItemClass.Vehicle:
            inventory.vehicles.Add(ItemFromPlayFabItem(itemClass, playFabItem));
            break;
        }
      }
    }

    return inventory;
  }

  public static Item ItemFromPlayFabItem(ItemClass itemClass, ItemInstance playFabItem)
  {
    // An instance with no RemainingUses value is counted as having 1 use.
    int remainingUses = playFabItem.RemainingUses.HasValue ? playFabItem.RemainingUses.Value : 1;
    return new Item(playFabItem.ItemId, playFabItem.ItemInstanceId, itemClass, playFabItem.DisplayName, remainingUses);
  }

  /// <summary>
  /// Resolves the class from the instance itself, mapping an empty ItemClass to Unknown.
  /// </summary>
  public static Item ItemFromPlayFabItem(ItemInstance playFabItem)
  {
    ItemClass itemClass = string.IsNullOrEmpty(playFabItem.ItemClass) ? ItemClass.Unknown : (ItemClass)System.Enum.Parse(typeof(ItemClass), playFabItem.ItemClass);
    return ItemFromPlayFabItem(itemClass, playFabItem);
  }
}
