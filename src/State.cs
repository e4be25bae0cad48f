using UnityEngine;

/// <summary>
/// One state of a StateMachine, held as a component on the machine's GameObject. Enter subscribes
/// the state's listeners and Exit removes them, so only the current state hears its events. The
/// machine calls Play, FixedPlay and LatePlay each frame while the state is current.
/// </summary>
public class State : MonoBehaviour
{
    /// <summary>
    /// True while this state is the current state of the machine on its GameObject.
    /// </summary>
    public bool IsCurrentState
    {
        get { return GetComponent<StateMachine>().currentState == this; }
    }

    public virtual void Enter()
    {
        AddListeners();
    }

    public virtual void Exit()
    {
        RemoveListeners();
    }

    /// <summary>
    /// Called from the machine's Update; the base state does nothing each frame.
    /// </summary>
    public virtual void Play()
    {
    }

    /// <summary>
    /// Called from the machine's FixedUpdate; the base state does nothing each physics step.
    /// </summary>
    public virtual void FixedPlay()
    {
    }

    /// <summary>
    /// Called from the machine's LateUpdate; the base state does nothing after the frame.
    /// </summary>
    public virtual void LatePlay()
    {
    }

    /// <summary>
    /// Subscribes the state's event handlers; every subscription needs its twin in RemoveListeners.
    /// </summary>
    protected virtual void AddListeners()
    {
    }

    protected virtual void RemoveListeners()
    {
    }

    /// <summary>
    /// The listeners are on static events, which outlive the object: a state destroyed while
    /// current (on quit or when its scene goes) takes its handlers off them.
    /// </summary>
    private void OnDestroy()
    {
        RemoveListeners();
    }
}
