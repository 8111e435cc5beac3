/*
 * Medusa's ranged-attack state. On entry it starts her repeating shooting coroutine, turns the
 * flag red and sets the Animator bool "Atacking", which the first Process clears again. Each
 * Process holds the agent still, checks line of sight and turns her toward the player at up to 100
 * degrees a second. The sight check hands over to Chasing when the player is out of view or beyond
 * FarAttackMaxRange, and to AttackingNear when closer than NearAttackMinRange. Leave stops the
 * coroutine, which otherwise loops forever on the Medusa component.
 */
using UnityEngine;

namespace AI.Medusa
{
    public class AttackingFar : AbstractState<global::Medusa>
    {
        private Coroutine _shooting;

        public AttackingFar() : base("AttackingFar")
        { }

        public override void Enter()
        {
            _shooting = Manager.GetOwner().StartCoroutine(Manager.GetOwner().PrepareToStartShooting());
            Manager.GetOwner().MeshRendererFlag.material.color = Color.red;
            Manager.GetOwner().anim.SetBool("Atacking", true);
        }

        public override IState<global::Medusa> Process()
        {
            Manager.GetOwner().NavMeshAgent.Stop();
            Manager.GetOwner().anim.SetBool("Atacking", false);
            Look();
            return this;
        }

        public override void Leave()
        {
            if (_shooting != null)
            {
                Manager.GetOwner().StopCoroutine(_shooting);
            }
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
            var eyePosition = Manager.GetOwner().Eyes.transform.position;
            var targetPosition = Manager.GetOwner().ChaseTarget.position;

            RaycastHit hit;

            var direction = targetPosition + Manager.GetOwner().Offset - eyePosition;
            if (!Physics.Raycast(Manager.GetOwner().Eyes.transform.position, direction, out hit,
                    Manager.GetOwner().FarAttackMaxRange) || !hit.collider.CompareTag("Player"))
            {
                    Manager.ChangeState(new Chasing());
            }else if (direction.sqrMagnitude <
                     Mathf.Pow(Manager.GetOwner().NearAttackMinRange, 2))
            {
                Manager.ChangeState(new AttackingNear());
            }

            var targetRotation = Quaternion.LookRotation(targetPosition - eyePosition);
            // Roda de forma suave
            Manager.GetOwner().transform.rotation = Quaternion.RotateTowards(Manager.GetOwner().transform.rotation, targetRotation, Time.deltaTime * 100);
        }
    }
}
