using UnityEngine;

/// <summary>
/// Holds one current state and one optional global state for an owner, and runs Leave, Init and
/// Enter in that order on every change.
/// </summary>
public class StateMachineManager<T> : IStateMachineManager<T>
{
    public StateMachineManager(T owner)
    {
        _owner = owner;
    }

    private readonly T _owner;
    private IState<T> _current;
    /// <summary>
    /// Set by ChangeState so that a state returned from Process in the same frame as a direct
    /// ChangeState call is not also applied.
    /// </summary>
    private bool _ignoreThisFrame = false;
    private IState<T> _previous;
    private IStateGlobal<T> _global;

    public IStateGlobal<T> GetGlobal()
    {
        return _global;
    }

    /// <summary>
    /// The old global state is left before the new one is set up; passing null fails on Init.
    /// </summary>
    public void SetGlobal(IStateGlobal<T> global)
    {
        if (_global != null)
        {
            _global.Leave();
        }
        _global = global;
        _global.Init(this);
        _global.Enter();
    }

    public T GetOwner()
    {
        return _owner;
    }

    public IState<T> GetCurrentState()
    {
        return _current;
    }

    public void ChangeState(IState<T> nextState)
    {
        if (_current != null)
        {
            _current.Leave();
        }
        // Kept so that ChangeStateToPrevious can go back to it.
        _previous = _current;

        // The flag is cleared at the start of Update, so a change made outside Update, as from a
        // coroutine or trigger, does not hold back the next Update's returned state.
        _ignoreThisFrame = true;

        _current = nextState;
        // Init must come before Enter, because Enter reads Owner and Manager.
        _current.Init(this);

        _current.Enter();
    }

    public bool IsInState(string stateName)
    {
        // Fails if no state has been set yet.
        return _current.GetName() == stateName;
    }

    public void Update()
    {
        _ignoreThisFrame = false;
        // A state must be set before the first Update; there is no null check here.
        var nextState = _current.Process();

        // The returned state is ignored if a state already called ChangeState during its own
        // Process.
        if (nextState != _current && !_ignoreThisFrame)
        {
            ChangeState(nextState);
        }

        // The global state runs after any change has been made, on every frame.
        if (_global != null)
        {
            _global.Process();
        }
    }

    public void ChangeStateToPrevious()
    {
        // _previous is null until ChangeState has left a state, and this method then returns
        // early.
        if (_previous == null || _current == null)
        {
            return;
        }

        _current.Leave();

        var tmpPreviousState = _current;
        _current = _previous;
        _previous = tmpPreviousState;

        _current.Init(this);

        _current.Enter();
    }

    /// <summary>
    /// The global state receives a message before the current state does.
    /// </summary>
    public void SendMessageToState(MessageConstants msgTypeId)
    {
        if (_global != null)
        {
            _global.ReceiveMessage(msgTypeId);
        }
        if (_current != null)
        {
            _current.ReceiveMessage(msgTypeId);
        }

    }
}
