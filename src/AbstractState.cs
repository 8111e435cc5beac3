using UnityEngine;

/// <summary>
/// Base for states driven by a StateMachineManager; Init must run before Enter so Owner and Manager
/// are set.
/// </summary>
public abstract class AbstractState<T> : IState<T>
{
    protected T Owner;
    protected IStateMachineManager<T> Manager;
    protected string Name;

    public AbstractState(string name)
    {
        Name = name;
    }

    public virtual string GetName()
    {
        return Name;
    }

    /// <summary>
    /// Called by the manager on every entry into this state, before Enter.
    /// </summary>
    public virtual void Init(IStateMachineManager<T> myStateMachine)
    {
        this.Manager = myStateMachine;
        Owner = myStateMachine.GetOwner();
    }

    public abstract void Enter();

    /// <summary>
    /// Processes this state, if state changed return the new state.
    /// </summary>
    /// <returns>the new state if state changes, this state otherwise.</returns>
    public abstract IState<T> Process();

    public abstract void Leave();
    public abstract void OnTriggerEnter(Collider other);
    public abstract void ReceiveMessage(MessageConstants msgTypeId);
}
