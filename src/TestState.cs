/*
 * Logging-only state for BaseEntity owners: each hook writes a debug line, and Process, which logs
 * on every call, returns itself so the state never switches on its own.
 */
using UnityEngine;

public class TestState : AbstractState<BaseEntity>
{
    public TestState() : base("TestState")
    { }

    public override void Enter()
    {
        Debug.Log("Entrando");
    }

    public override IState<BaseEntity> Process()
    {
        Debug.Log("Processando");

        return this;
    }

    public override void Leave()
    {
        Debug.Log("Saindo");
    }

    public override void OnTriggerEnter(Collider other)
    {
        Debug.Log("On trigger enter");
    }

    public override void ReceiveMessage(MessageConstants msgTypeId)
    {
        Debug.Log("Mensagem recebida: " + msgTypeId);
    }
}
