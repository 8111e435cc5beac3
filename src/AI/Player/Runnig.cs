/*
 * Player state named "Running" rather than by its class name, so IsInState("Running") matches it.
 * It logs on entry, exit and each message, and Process keeps it current until another ChangeState.
 */
using UnityEngine;

namespace AI.Player
{
    public class Runnig : AbstractState<global::Player>
    {
        public Runnig() : base("Running") { }

        private float _searchTimer = 0;

        public override void Enter()
        {
            Debug.Log("Player Entering running");
        }

        public override IState<global::Player> Process()
        {
            return this;
        }

        public override void Leave()
        {
            Debug.Log("Simple Enemy Leaving Runnig");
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
