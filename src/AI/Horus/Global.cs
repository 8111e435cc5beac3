/*
 * Global state for Horus that only logs when it is entered and left. Horus.Awake installs it
 * through SetGlobal, which calls Init and then Enter, and its other hooks do nothing.
 */
using UnityEngine;

namespace AI.Horus
{
    public class Global : AbstractStateGlobal<global::Horus>
    {
        public override void Enter()
        {
            Debug.Log("Entrando estado global");
        }

        public override void Process()
        {
        }

        public override void Leave()
        {
            Debug.Log("Saindo estado global");
        }

        public override void OnTriggerEnter(Collider other)
        {
            
        }

        public override void ReceiveMessage(MessageConstants msgTypeId)
        {
        }
    }
}
