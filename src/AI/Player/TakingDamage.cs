/*
 * Player state that only logs on entry, exit and each message it gets. Process returns itself, so
 * leaving it needs an explicit ChangeState or ChangeStateToPrevious.
 */
using UnityEngine;

namespace AI.Player
{
    public class TakingDamage : AbstractState<global::Player>
    {
        public TakingDamage() : base("TakingDamage")
        { }

        public override void Enter()
        {
            Debug.Log("TakingDamage Entering TakingDamage");
        }

        public override IState<global::Player> Process()
        {
            return this;
        }

        public override void Leave()
        {
            Debug.Log("TakingDamage Leaving TakingDamage");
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
