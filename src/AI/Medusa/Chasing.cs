/*
 * Medusa's pursuit state. Entry turns the flag green and sets the Animator bool "Running", which
 * the first Process clears again. Each Process casts a ray toward the player and then sets the
 * agent's destination to the player's position. When the player is the first collider within
 * FarAttackMinRange, she switches to AttackingFar.
 */
using UnityEngine;

namespace AI.Medusa
{
    public class Chasing : AbstractState<global::Medusa>
    {
        public Chasing() : base("Chasing")
        { }

        public override void Enter()
        {
            Manager.GetOwner().MeshRendererFlag.material.color = Color.green;
            Manager.GetOwner().anim.SetBool("Running", true);
        }

        public override IState<global::Medusa> Process()
        {
            Manager.GetOwner().anim.SetBool("Running", false);
            Look();
            Chase();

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

        private void Look()
        {
            var toTarget = Manager.GetOwner().ChaseTarget.position + Manager.GetOwner().Offset -
                           Manager.GetOwner().Eyes.transform.position;

            RaycastHit hit;
            if (Physics.Raycast(Manager.GetOwner().Eyes.transform.position, toTarget, out hit,
                    Manager.GetOwner().FarAttackMinRange) && hit.collider.CompareTag("Player"))
            {
                Manager.ChangeState(new AttackingFar());
            }
        }

        private void Chase()
        {
            // This still runs in the frame Look switches to AttackingFar, resuming the agent;
            // AttackingFar's Process stops it on its next call.
            Manager.GetOwner().NavMeshAgent.destination = Manager.GetOwner().ChaseTarget.position;
            Manager.GetOwner().NavMeshAgent.Resume();
        }
    }
}
