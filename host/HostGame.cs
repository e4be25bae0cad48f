using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the game as Unity would on a phone: a fresh engine over a data folder, the scenes
/// registered, the boot scene loaded; then steps the loop and tells which game state is current.
/// </summary>
public static class HostGame
{
    public static GameController Controller => UnityEngine.Object.FindObjectOfType<GameController>();

    public static string CurrentStateName => Controller != null && Controller.currentState != null ? Controller.currentState.GetType().Name : null;

    public static GameController Start(string dataPath)
    {
        Engine.Reset(dataPath);
        StageScenes.Register();
        SceneManager.LoadScene(0);
        Engine.Step();
        return Controller;
    }

    /// <summary>
    /// Steps the loop until the named state is current; false when it is not reached in time.
    /// </summary>
    public static bool RunUntilState(string stateName, float maxSeconds = 30)
    {
        return Engine.RunUntil(() => CurrentStateName == stateName, maxSeconds);
    }
}
