/*
 * Describes collectable boxes on the map and the record of boxes the player has collected. Each
 * CollectableBoxData is named by its type, box kind and index. CollectableBoxesData carries
 * per-kind amounts, totals and index lists, along with an update timestamp. CollectablesStateData
 * keeps at most one record per generated ID when records are added through SetCollectableBoxData,
 * and it counts the records by kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Something on the map the player can collect.
/// </summary>
[Serializable]
public class CollectableData
{
    public CollectableType type;
}

[Serializable]
public class CollectableBoxData : CollectableData
{
    public CollectableBoxType boxType;
    public int index;

    /// <summary>
    /// The type is always set to Box here, so ID and PrizeID always begin with "Box".
    /// </summary>
    public CollectableBoxData(CollectableBoxType boxType, int index)
    {
        type = CollectableType.Box;
        this.boxType = boxType;
        this.index = index;
    }

    /// <summary>
    /// Joins the type name, the box kind name and the index padded to two digits. Example: a Gold
    /// box with index 7 gives "BoxGold07". An index of 100 or more is not padded, so 123 gives
    /// "BoxGold123".
    /// </summary>
    public string ID
    {
        get
        {
            return type.ToString() + boxType.ToString() + index.ToString("D2");

        }
    }

    /// <summary>
    /// Does not use the index, so every box of one kind shares a prize id, for example
    /// "BoxGoldPrize".
    /// </summary>
    public string PrizeID
    {
        get
        {
            return type.ToString() + boxType.ToString() + "Prize";
        }
    }
}

[Serializable]
public class CollectableBoxesData
{
    public string updatedAt;
    public int standardBoxesAmount = 10;
    public int standardBoxesTotalAmount = 50;
    public List<int> standardBoxesIndexes = new List<int>();
    public int goldBoxesAmount = 3;
    public int goldBoxesTotalAmount = 21;
    public List<int> goldBoxesIndexes = new List<int>();
    public int premiumBoxesAmount = 1;
    public int premiumBoxesTotalAmount = 8;
    public List<int> premiumBoxesIndexes = new List<int>();

    /// <summary>
    /// Parsed with the current culture. A null or empty string gives DateTime.MinValue, and an
    /// unparseable string throws FormatException.
    /// </summary>
    public DateTime UpdatedAt
    {
        get
        {
            return (!string.IsNullOrEmpty(updatedAt)) ? DateTime.Parse(updatedAt) : DateTime.MinValue;
        }
    }
}

[Serializable]
public class CollectablesStateData
{
    public string updatedAt;
    public List<CollectableBoxData> boxesData = new List<CollectableBoxData>();

    public int PremiumBoxesAmount
    {
        get
        {
            return GetBoxesDataByBoxType(CollectableBoxType.Premium).Count;
        }
    }

    public int GoldBoxesAmount
    {
        get
        {
            return GetBoxesDataByBoxType(CollectableBoxType.Gold).Count;
        }
    }

    public int StandardBoxesAmount
    {
        get
        {
            return GetBoxesDataByBoxType(CollectableBoxType.Standard).Count;
        }
    }

    public DateTime UpdatedAt
    {
        get
        {
            return (!string.IsNullOrEmpty(updatedAt)) ? DateTime.Parse(updatedAt) : DateTime.MinValue;
        }
    }
    
    /// <summary>
    /// Sets the new timestamp and drops all recorded boxes.
    /// </summary>
    public void Init(string updatedAt)
    {
        this.updatedAt = updatedAt;
        boxesData.Clear();
    }

    public CollectableBoxData GetBoxDataByID(string id)
    {
        return boxesData.FirstOrDefault((data) => { return data.ID == id; });
    }

    public CollectableBoxData GetCollectableBoxDataByID(string id)
    {
        return boxesData.FirstOrDefault((data) => { return data.ID == id; });
    }

    /// <summary>
    /// Removes any record with the same generated ID and then appends the new one, so a replaced
    /// box moves to the end of the list.
    /// </summary>
    public void SetCollectableBoxData(CollectableBoxData collectableBoxData)
    {
        CollectableBoxData temporalData = GetCollectableBoxDataByID(collectableBoxData.ID);
        if (temporalData != null)
        {
            boxesData.Remove(temporalData);
        }
        boxesData.Add(collectableBoxData);
    }

    /// <summary>
    /// Returns a new filtered list; the three amount properties above count through it.
    /// </summary>
    public List<CollectableBoxData> GetBoxesDataByBoxType(CollectableBoxType boxType)
    {
        return boxesData.Where((box) => { return box.boxType == boxType; }).ToList();
    }
}
