/*
 * Holds the settings for one screen transition: its kind, the name of the next state, a duration,
 * whether a loader is shown, and an optional completion callback. A constructor can set either the
 * loader flag or the callback, but not both.
 */
using System;

public class TransitionData
{
    public TransitionType type;
    public string nextState;
    public float time;
    public bool showsLoader;
    public Action onComplete;

    public TransitionData(TransitionType type, float time)
    {
        this.type = type;
        this.time = time;
    }

    /// <summary>
    /// The duration defaults to 1 and the loader flag defaults to false. `onComplete` stays null.
    /// </summary>
    public TransitionData(TransitionType type, string nextState, float time = 1f, bool showsLoader = false) : this(type, time)
    {
        this.nextState = nextState;
        this.showsLoader = showsLoader;
    }

    /// <summary>
    /// This overload leaves `showsLoader` false.
    /// </summary>
    public TransitionData(TransitionType type, string nextState, float time, Action onComplete) : this(type, time)
    {
        this.nextState = nextState;
        this.onComplete = onComplete;
    }
}
