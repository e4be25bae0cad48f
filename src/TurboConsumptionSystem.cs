/*
 * Drains turbo while it is held. CanApply needs turbo left and a positive turbo value in the
 * exposed inputData, and Apply subtracts the configured ratio times the frame duration.
 */
using UnityEngine;

public static class TurboConsumptionSystem
{
    public static bool CanApply(Stat turbo)
    {
       return turbo.Any && MonoBehaviourSingleton<InputSystem>.Instance.InputData.turbo > 0;
    }

    public static void Apply(Play play)
    {
        play.turbo.DecreaseValue(SingletonScriptableObject<Config>.Instance.rulesData.turboConsumptionRatio * Time.deltaTime);     
    }
}
