/*
 * Operations of a state machine with an owner of type T, a current state, a global state and
 * message forwarding.
 */
using UnityEngine;

public interface IStateMachineManager<T>
{
    IStateGlobal<T> GetGlobal();
    void SetGlobal(IStateGlobal<T> global);
    T GetOwner();
    IState<T> GetCurrentState();
    void ChangeState(IState<T> nextState);
    bool IsInState(string stateName);
    void Update();
    void ChangeStateToPrevious();
    void SendMessageToState(MessageConstants msgTypeId);
}
