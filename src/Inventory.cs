/*
 * Stores the player's owned items, split into prizes and vehicles by item class. Item records an
 * id, an instance id, its class, a display name and an amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class Inventory
{
    public List<Item> prizes = new List<Item>();
    public List<Item> vehicles = new List<Item>();

    public bool IsEmpty
    {
        get
        {
            return (!prizes.Any() && !vehicles.Any());
        }
    }

    public bool HasPrizes
    {
        get
        {
            return prizes.Any();
        }
    }

    public bool HasVehicles
    {
        get
        {
            return vehicles.Any();
        }
    }

    /// <summary>
    /// Items of any class other than Prize or Vehicle are dropped without notice. Duplicates are
    /// appended, not merged.
    /// </summary>
    public void Add(Item item)
    {
        switch(item.itemClass)
        {
            case ItemClass.Prize:
                prizes.Add(item);
                break;

            case ItemClass.Vehicle:
                vehicles.Add(item);
                break;
        }
    }

    public Item GetPrizeByID(string id)
    {
        return prizes.FirstOrDefault((prize) => { return prize.id == id; });
    }

    public bool HasPrize(string id)
    {
        return (GetPrizeByID(id) != null);
    }

    public Item GetVehicleByID(string id)
    {
        return vehicles.FirstOrDefault((vehicle) => { return vehicle.id == id; });
    }

    public bool HasVehicle(string id)
    {
        return vehicles.Any((vehicle) => { return vehicle.id == id; });
    }
}

[Serializable]
public class Item
{
    public string id;
    public string instanceID;
    public ItemClass itemClass;
    public string displayName;
    public int amount;

    public Item(string id, string instanceID, ItemClass itemClass, string displayName, int amount)
    {
        this.id = id;
        this.instanceID = instanceID;
        this.itemClass = itemClass;
        this.displayName = displayName;
        this.amount = amount;
    }

    /// <summary>
    /// No lower bound is applied: an amount of 1 decreased by 2 becomes -1.
    /// </summary>
    public void DecreaseAmount(int amount = 1)
    {
        this.amount -= amount;
    }
}
