/*
 * Searching state of the simple enemy. Each Process casts a ray straight ahead from Eyes, and on
 * seeing the player records it as ChaseTarget and switches to Chasing. Otherwise it halts the
 * agent and spins until SearchingDuration seconds pass, then returns to Patrolling.
 */
using UnityEngine;

namespace AI.SimpleEnemy
{
    public class Searching : AbstractState<global::SimpleEnemy>
    {
        public Searching() : base("Searching")
        { }

        private float _searchTimer = 0;

        public override void Enter()
        {
            Debug.Log("Simple Enemy Entering Searching");
        }

        public override IState<global::SimpleEnemy> Process()
        {
            Look();
            Search();

            return this;
        }

        public override void Leave()
        {
            Debug.Log("Simple Enemy Leaving Searching");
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
            RaycastHit hit;
            if (!Physics.Raycast(Manager.GetOwner().Eyes.transform.position,
                    Manager.GetOwner().Eyes.transform.forward, out hit, Manager.GetOwner().SightRange) ||
                !hit.collider.CompareTag("Player"))
            {
                return;
            }

            Manager.GetOwner().ChaseTarget = hit.collider.transform;
            // Zeroing here means Search, which still runs this frame, cannot also reach
            // SearchingDuration and switch to Patrolling right after Chasing.
            _searchTimer = 0f;
            Manager.ChangeState(new Chasing());
        }

        private void Search()
        {
            Manager.GetOwner().MeshRendererFlag.material.color = Color.yellow;
            Manager.GetOwner().NavMeshAgent.Stop();
            // With the defaults of 120 degrees a second for 4 seconds, one search turns the enemy
            // 480 degrees, a full turn plus a third.
            Manager.GetOwner().transform.Rotate(0,
                Manager.GetOwner().SearchingTurnSpeed * Time.deltaTime, 0);

            _searchTimer += Time.deltaTime;

            if (_searchTimer < Manager.GetOwner().SearchingDuration)
            {
                return;
            }

            _searchTimer = 0f;
            Manager.ChangeState(new Patrolling());
        }
    }
}
