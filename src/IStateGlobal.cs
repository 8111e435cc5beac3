/*
 * Global-state contract: like IState but without GetName, and Process returns nothing.
 */
using UnityEngine;

public interface IStateGlobal<T>
{
    void Init(IStateMachineManager<T> myStateMachine);
    void Enter();
    void Process();
    void Leave();
    void OnTriggerEnter(Collider other);
    void ReceiveMessage(MessageConstants msgTypeId);
}
