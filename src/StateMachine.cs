using System;
using UnityEngine;

/// <summary>
/// Runs one State at a time. The states are components on this GameObject; a state asked for and
/// not yet there is added. Changing state exits the current one and enters the next, and the
/// machine's Update, FixedUpdate and LateUpdate drive the current state's Play, FixedPlay and
/// LatePlay.
/// </summary>
public class StateMachine : BaseMonoBehaviour
{
    /// <summary>
    /// The state entered last; null until the first change.
    /// </summary>
    public State currentState { get; private set; }

    /// <summary>
    /// The state that was current before the last change to a different state.
    /// </summary>
    public State previousState { get; private set; }

    #region Unity lifecycle

    protected virtual void Update()
    {
        if (currentState)
        {
            currentState.Play();
        }
    }

    protected virtual void FixedUpdate()
    {
        if (currentState)
        {
            currentState.FixedPlay();
        }
    }

    protected virtual void LateUpdate()
    {
        if (currentState)
        {
            currentState.LatePlay();
        }
    }

    #endregion

    #region StateMachine

    public void ChangeState<T>() where T : State
    {
        ChangeState(GetState(typeof(T)));
    }

    public void ChangeState(Type stateType)
    {
        ChangeState(GetState(stateType));
    }

    /// <summary>
    /// Exits the current state and enters the given one. onBeforeEnter runs between the two, so
    /// data handed to a state is not cleared by that same state's Exit when it is re-entered.
    /// Re-entering the current state keeps the previous state as it was.
    /// </summary>
    public void ChangeState(State state, Action onBeforeEnter = null)
    {
        if (currentState)
        {
            currentState.Exit();

            if (currentState != state)
            {
                previousState = currentState;
            }
        }

        currentState = state;

        if (onBeforeEnter != null)
        {
            onBeforeEnter();
        }

        currentState.Enter();
    }

    /// <summary>
    /// Goes back to the state that was current before the last change.
    /// </summary>
    public void PreviousState()
    {
        ChangeState(previousState);
    }

    public bool IsCurrentState(Type stateType)
    {
        return currentState && currentState.GetType() == stateType;
    }

    public T GetState<T>() where T : State
    {
        return (T)GetState(typeof(T));
    }

    /// <summary>
    /// The state component of that type on this GameObject, added when missing.
    /// </summary>
    public State GetState(Type stateType)
    {
        State state = GetComponent(stateType) as State;

        if (state == null)
        {
            state = gameObject.AddComponent(stateType) as State;
        }

        return state;
    }

    #endregion
}
