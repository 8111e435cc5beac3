/*
 * Pursuit state for the simple enemy. Each Process first checks line of sight to ChaseTarget, and
 * while the player stays visible within SightRange it turns the flag red, sends the agent to the
 * target and tries an attack, which SimpleEnemy.Attack limits to one per AttackCooldown. Losing
 * sight hands over to Searching.
 */
using UnityEngine;

namespace AI.SimpleEnemy
{
    public class Chasing : AbstractState<global::SimpleEnemy>
    {
        public global::Player player;

        public Chasing() : base("Chasing")
        { }

        public override void Enter()
        {
            // Attack passes this reference on, so it is looked up again by each new Chasing
            // instance before its first Process.
            player = GameObject.Find("Player").GetComponent<global::Player>();
        }

        public override IState<global::SimpleEnemy> Process()
        {
            Look();
            // Once Look has handed over to Searching, the enemy neither chases nor attacks.
            if (Manager.GetCurrentState() != this)
            {
                // Returning this is harmless: ChangeState set the manager's ignore flag, so Update
                // does not switch back to this state.
                return this;
            }
            Chase();
            Attack();

            return this;
        }

        public override void Leave()
        {
            Debug.Log("Simple Enemy Leaving Chasing");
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
            if (!Physics.Raycast(Manager.GetOwner().Eyes.transform.position, toTarget, out hit,
                    Manager.GetOwner().SightRange) || !hit.collider.CompareTag("Player"))
            {
                Manager.ChangeState(new Searching());
                return;
            }
        }

        private void Chase()
        {
            Manager.GetOwner().MeshRendererFlag.material.color = Color.red;
            Manager.GetOwner().NavMeshAgent.destination = Manager.GetOwner().ChaseTarget.position;
            Manager.GetOwner().NavMeshAgent.Resume();
        }

        private void Attack()
        {
            Manager.GetOwner().Attack(player);
        }
    }
}
