/*
 * Player state that does nothing but log on entry and exit. Process returns itself, and its name
 * "Idle Player" is what IsInState compares against.
 */
using UnityEngine;

namespace AI.Player
{
    public class Idle : AbstractState<global::Player>
    {
        public Idle() : base("Idle Player")
        { }

        public override void Enter()
        {
            Debug.Log("Entrando");
        }

        public override IState<global::Player> Process()
        {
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
        }
    }
}
