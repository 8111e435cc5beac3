/*
 * Empty global state for Medusa: Medusa.Start installs it, and StateMachineManager.Update calls
 * its Process after the current state's each frame.
 */
using UnityEngine;

namespace AI.Medusa
{
    public class Global : AbstractStateGlobal<global::Medusa>
    {
        public override void Enter()
        {

        }

        public override void Process()
        {
        }

        public override void Leave()
        {

        }

        public override void OnTriggerEnter(Collider other)
        {
        }

        public override void ReceiveMessage(MessageConstants msgTypeId)
        {
        }
    }
}
