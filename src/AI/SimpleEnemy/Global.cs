/*
 * Empty global state for the simple enemy, installed in SimpleEnemy.Awake; the manager calls its
 * Process after the current state's on every Update.
 */
using UnityEngine;

namespace AI.SimpleEnemy
{
    public class Global : AbstractStateGlobal<global::SimpleEnemy>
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
