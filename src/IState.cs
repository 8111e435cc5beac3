/*
 * Contract for one state of a machine owned by a T; Process returns an IState<T>.
 */
using UnityEngine;

public interface IState<T>
{
    string GetName();
    void Init(IStateMachineManager<T> myStateMachine);
    void Enter();
    IState<T> Process();
    void Leave();
    void OnTriggerEnter(Collider other);
    void ReceiveMessage(MessageConstants msgTypeId);
}
