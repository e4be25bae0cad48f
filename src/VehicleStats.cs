using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A vehicle's stats: its battery, its kit (a VehicleKitID as a number) and any setup stats.
/// </summary>
[Serializable]
public class VehicleStats
{
    public List<Stat> stats = new List<Stat>();

    public Stat Battery
    {
        get { return GetStatByID(StatID.Battery.ToString()); }
    }

    public VehicleKitID KitID
    {
        get { return (VehicleKitID)(int)GetStatByID(StatID.Kit.ToString()).value; }
    }

    /// <summary>
    /// Every kit but the nitro kit runs on the battery.
    /// </summary>
    public bool UsesBattery
    {
        get { return KitID != VehicleKitID.NitroKit; }
    }

    public Stat GetStatByID(string id)
    {
        return stats.FirstOrDefault(stat => stat.id == id);
    }

    /// <summary>
    /// Copies the stat's values into the stat with its id, adding a copy when there is none, so
    /// the stat objects others hold stay the same.
    /// </summary>
    public void SetStat(Stat stat)
    {
        Stat savedStat = GetStatByID(stat.id);
        if (savedStat == null)
        {
            stats.Add(stat.Copy());
        }
        else
        {
            savedStat.value = stat.value;
            savedStat.maxValue = stat.maxValue;
        }
    }

    /// <summary>
    /// Makes these stats a copy of the given ones.
    /// </summary>
    public void Init(VehicleStats vehicleStats)
    {
        stats.RemoveAll(stat => vehicleStats.GetStatByID(stat.id) == null);
        vehicleStats.stats.ForEach(SetStat);
    }

    /// <summary>
    /// Equal when every stat but the battery has the same value (a missing stat counts as 0):
    /// the battery is a charge that driving spends, not an upgrade.
    /// </summary>
    public override bool Equals(object obj)
    {
        VehicleStats other = (VehicleStats)obj;
        return stats.Concat(other.stats)
            .Where(stat => stat.id != StatID.Battery.ToString())
            .All(stat => ValueOf(stat.id) == other.ValueOf(stat.id));
    }

    float ValueOf(string id)
    {
        Stat stat = GetStatByID(id);
        return stat == null ? 0 : stat.value;
    }
}
