/*
 * Medusa's close-range state. Entry starts her repeating dash coroutine and turns the flag yellow,
 * and each Process checks sight and turns her toward the player. If a ray of length
 * NearAttackMinRange toward the player does not first hit something tagged Player, she goes back
 * to AttackingFar. Leave stops the dash coroutine, which loops until stopped.
 */
using UnityEngine;

namespace AI.Medusa
{
    public class AttackingNear : AbstractState<global::Medusa>
    {
        private Coroutine _dashing;

        public AttackingNear() : base("AttackingNear")
        { }

        public override void Enter()
        {
            Debug.Log("Medusa - Atacando de perto");
            _dashing = Manager.GetOwner().StartCoroutine(Manager.GetOwner().PrepareToStartDashing());
            Manager.GetOwner().MeshRendererFlag.material.color = Color.yellow;
        }

        public override IState<global::Medusa> Process()
        {
            Look();
            return this;
        }

        public override void Leave()
        {
            if (_dashing != null)
            {
                Manager.GetOwner().StopCoroutine(_dashing);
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
            // With NearAttackMinRange 5, the player must be the first collider within 5 units
            // along the ray. At 6 units the ray misses and AttackingFar takes over, and
            // AttackingFar sends her back here below 5.
            if (!Physics.Raycast(Manager.GetOwner().Eyes.transform.position, direction, out hit,
                    Manager.GetOwner().NearAttackMinRange) || !hit.collider.CompareTag("Player"))
            {
                Manager.ChangeState(new AttackingFar());
            }

            var targetRotation = Quaternion.LookRotation(targetPosition - eyePosition);
            // Roda de forma suave
            Manager.GetOwner().transform.rotation = Quaternion.RotateTowards(Manager.GetOwner().transform.rotation, targetRotation, Time.deltaTime * 100);
        }
    }
}
