using System;

/// <summary>
/// What happened in this run of the game; it is not saved.
/// </summary>
[Serializable]
public class Session
{
    public int totalPlays;
    public bool hasMadePurchase;
    public bool hasMadeACustomization;
}
