/*
 * Default state of the simple enemy. Each Process looks straight ahead from Eyes and, on spotting
 * the player within SightRange, records it as ChaseTarget and switches to Chasing; otherwise it
 * walks the waypoint loop. A player entering the enemy's trigger switches to Searching instead.
 */
using UnityEngine;

namespace AI.SimpleEnemy
{
    public class Patrolling : AbstractState<global::SimpleEnemy>
    {
        /// <summary>
        /// Starts at 0 for each new Patrolling, so coming back from Searching restarts the route at
        /// the first waypoint.
        /// </summary>
        private int _nextWayPoint;

        public Patrolling() : base("Patrolling")
        { }

        public override void Enter()
        {
            Debug.Log("Simple Enemy Entering Patrolling");
        }

        public override IState<global::SimpleEnemy> Process()
        {
            Look();
            Patrol();

            return this;
        }

        public override void Leave()
        {
            Debug.Log("Simple Enemy Leaving Patrolling");
        }

        public override void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.CompareTag("Player"))
            {
                Manager.ChangeState(new Searching());
            }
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
            Manager.ChangeState(new Chasing());
        }

        private void Patrol()
        {
            Manager.GetOwner().MeshRendererFlag.material.color = Color.green;
            // WayPoints needs at least one entry; the destination is reset every frame to the
            // current waypoint.
            Manager.GetOwner().NavMeshAgent.destination = Manager.GetOwner().WayPoints[_nextWayPoint].position;
            Manager.GetOwner().NavMeshAgent.Resume();

            if (Manager.GetOwner().NavMeshAgent.remainingDistance <=
                Manager.GetOwner().NavMeshAgent.stoppingDistance &&
                !Manager.GetOwner().NavMeshAgent.pathPending)
            {
                // With three waypoints the index runs 0, 1, 2, 0. The pathPending check stops it
                // advancing before the agent has a path to the waypoint just set.
                _nextWayPoint = (_nextWayPoint + 1) % Manager.GetOwner().WayPoints.Length;
            }
        }
    }
}
