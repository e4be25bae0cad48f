/*
 * Refills turbo after a pause. regenerationTime counts seconds while turbo is below its maximum
 * and neither input source presses turbo, and resets otherwise; refilling starts once it passes
 * the configured delay.
 */
using UnityEngine;

public static class TurboRegenerationSystem
{
    /// <summary>
    /// Shared across calls; CanApply zeroes it whenever regeneration is blocked, so a turbo press
    /// restarts the delay.
    /// </summary>
    private static float regenerationTime = 0;
    public static bool CanApply(Stat boost)
    {
        bool canApply = boost.value < boost.maxValue && MonoBehaviourSingleton<InputSystem>.Instance.inputData.turbo == 0 && MonoBehaviourSingleton<InputSystem>.Instance.keyboardInputData.turbo == 0;
        if (!canApply)
        {
            regenerationTime = 0;
        }
        return canApply;
    }

    public static void Apply(Play play)
    {
        // With a delay of 2, nothing is added during the first 2 seconds of eligibility; after
        // that, each frame adds the ratio times the frame duration.
        if(regenerationTime > SingletonScriptableObject<Config>.Instance.rulesData.turboRegenerationTime)
        {
            play.turbo.value += SingletonScriptableObject<Config>.Instance.rulesData.turboRegenerationRatio * Time.deltaTime;
        }
        regenerationTime += Time.deltaTime;

    }

}
