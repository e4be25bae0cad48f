/*
 * Runs the checkpoint-mode countdown. Each frame, the remaining time shrinks by the frame duration
 * scaled by MILLIS_PER_SEC. Collecting a checkpoint adds one to the total and extends the time by
 * the configured extra seconds, converted with SecsToMillis.
 */
using UnityEngine;

public static class CheckpointsCountSystem
{
    public static bool CanApply(CheckpointsData checkpointsData)
    {
        // Once the remaining time reaches zero or below, the countdown is no longer applied.
        return checkpointsData.remainingTime > 0;
    }

    public static void Apply(CheckpointsData checkpointsData)
    {
        checkpointsData.DecreaseRemainingTime(Time.deltaTime * MagnitudeUtility.MILLIS_PER_SEC);
    }

    public static void OnCheckpointCollected(CheckpointsData checkpointsData)
    {
        checkpointsData.IncreaseTotalCheckpoints(1);
        checkpointsData.IncreaseRemainingTime(MagnitudeUtility.SecsToMillis(SingletonScriptableObject<Config>.Instance.rulesData.checkpointsExtraSecs));
    }
}
