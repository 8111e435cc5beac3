/*
 * Horus's starting state, which logs on entry, on each Process call and on exit, and logs every
 * message it is handed.
 */
using UnityEngine;

namespace AI.Horus
{
    public class Idle : AbstractState<global::Horus>
    {
        public Idle() : base("Idle")
        { }

        public override void Enter()
        {
            Debug.Log("Entrando");
        }

        public override IState<global::Horus> Process()
        {
            Debug.Log("Processando");

            // Returning itself tells StateMachineManager.Update not to switch, so Idle lasts until
            // something calls ChangeState.
            return this;
        }

        public override void Leave()
        {
            Debug.Log("Saindo");
        }

        public override void OnTriggerEnter(Collider other)
        {
        }

        public override void ReceiveMessage(MessageConstants msgTypeId)
        {
            Debug.Log("Mensagem recebida: " + msgTypeId);
        }
    }
}
