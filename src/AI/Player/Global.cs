/*
 * Global state for the player that acts only on messages: each shoot or unlook message calls the
 * Player method with the same number, and every other hook is empty.
 */
using UnityEngine;

namespace AI.Player
{
    public class Global : AbstractStateGlobal<global::Player>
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
            // SendMessageToState passes messages to the global state before the current one, so
            // these Player calls run before any current-state handler. A value with no case here
            // is ignored.
            switch (msgTypeId) {
            case MessageConstants.PlayerShoot1:
                Manager.GetOwner().Shoot1();
                break;
            case MessageConstants.PlayerShoot2:
                Manager.GetOwner().Shoot2();
                break;
            case MessageConstants.PlayerShoot3:
                Manager.GetOwner().Shoot3();
                break;
            case MessageConstants.PlayerShoot4:
                Manager.GetOwner().Shoot4();
                break;
            // Medusa.TakeDamage sends unlookShoot2 to this manager when her health drops below
            // zero.
            case MessageConstants.unlookShoot1:
                Manager.GetOwner().unlookShoot1();
                break;
            case MessageConstants.unlookShoot2:
                Manager.GetOwner().unlookShoot2();
                break;
            case MessageConstants.unlookShoot3:
                Manager.GetOwner().unlookShoot3();
                break;
            case MessageConstants.unlookShoot4:
                Manager.GetOwner().unlookShoot4();
                break;
            }
        }
    }
}
