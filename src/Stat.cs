using System;

/// <summary>
/// A numeric stat with its maximum, such as a vehicle's battery or kit, or a play's turbo.
/// </summary>
[Serializable]
public class Stat
{
    public string id;
    public float value;
    public float maxValue;

    public Stat()
    {
    }

    public Stat(string id)
    {
        this.id = id;
    }

    /// <summary>
    /// The value is also the maximum, as for a kit stat whose value is a VehicleKitID.
    /// </summary>
    public Stat(string id, float value) : this(id, value, value)
    {
    }

    /// <summary>
    /// For example a stat bundle's stat is (id, 100, percentage).
    /// </summary>
    public Stat(string id, float maxValue, float value)
    {
        this.id = id;
        this.maxValue = maxValue;
        this.value = value;
    }

    public bool Any
    {
        get { return value > 0; }
    }

    /// <summary>
    /// The value as a percentage of the maximum, from 0 to 100.
    /// </summary>
    public float CurrentPercentage
    {
        get { return value * 100f / maxValue; }
    }

    public void SetInitialValue(float value)
    {
        maxValue = value;
        this.value = value;
    }

    /// <summary>
    /// Never goes below zero.
    /// </summary>
    public void DecreaseValue(float amount)
    {
        value = Math.Max(0, value - amount);
    }

    /// <summary>
    /// Takes a percentage of the maximum, e.g. 10 of a 600 maximum takes 60.
    /// </summary>
    public void DecreasePercentage(float percentage)
    {
        DecreaseValue(maxValue * percentage / 100f);
    }

    public Stat Copy()
    {
        return new Stat(id, maxValue, value);
    }
}
