using System;

/// <summary>
/// The game rules of the config: battery, turbo, time trial, checkpoints and rivals.
/// Percentages go from 0 to 100; seconds and ratios are per second of play.
/// </summary>
[Serializable]
public class RulesData
{
    public float batteryLowPercentage;
    public float batteryTrackConsumptionPercentage;
    public float turboMaxValue;
    public float turboConsumptionRatio;
    public float turboRegenerationRatio;
    public float turboRegenerationTime;
    public float timeTrialLapMinSecs;
    public int checkpointsInitialSecs;
    public int checkpointsExtraSecs;
    public int rivalAmount;
}
