using System;

/// <summary>
/// A player statistic by name: a distance in metres, a time in seconds, or a track score
/// (milliseconds for a time trial, checkpoints for a checkpoints race).
/// </summary>
[Serializable]
public class Statistic
{
    public string id;
    public float value;

    public Statistic(string id, float value)
    {
        this.id = id;
        this.value = value;
    }

    public void SetValue(float value)
    {
        this.value = value;
    }

    public void IncreaseValue(float amount)
    {
        value += amount;
    }
}
