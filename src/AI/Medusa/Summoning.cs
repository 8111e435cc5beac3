/*
 * Medusa's opening state. On entry it greys the flag and starts PrepareToStartBattle, which moves
 * her to Chasing after about three seconds; until then Process keeps her in place and changes
 * nothing.
 */
using UnityEngine;

namespace AI.Medusa
{
    public class Summoning : AbstractState<global::Medusa>
    {
        public Summoning() : base("Summoning")
        { }

        public override void Enter()
        {
            Debug.Log("Medusa - Medusa está sendo summonada");
            Manager.GetOwner().MeshRendererFlag.material.color = Color.grey;
            // The coroutine's own ChangeState call is what ends this state.
            Manager.GetOwner().StartCoroutine(Manager.GetOwner().PrepareToStartBattle());
        }

        public override IState<global::Medusa> Process()
        {
           return this;
        }

        public override void Leave()
        {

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
