/*
 * Base for global states, which have no name and whose Process returns nothing, so they never pick
 * the next state. StateMachineManager.SetGlobal calls Init, giving Manager and Owner, before
 * Enter.
 */
using UnityEngine;

public abstract class AbstractStateGlobal<T> : IStateGlobal<T>
{
    protected T Owner;
    protected IStateMachineManager<T> Manager;

    public abstract void Enter();


    /// <summary>
    /// Processes this state.
    /// </summary>
    public abstract void Process();

    public abstract void Leave();
    public abstract void OnTriggerEnter(Collider other);
    public abstract void ReceiveMessage(MessageConstants msgTypeId);

    public virtual void Init(IStateMachineManager<T> myStateMachine)
    {
        this.Manager = myStateMachine;
        Owner = myStateMachine.GetOwner();
    }

}
