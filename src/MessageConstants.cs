/*
 * Message ids passed to SendMessageToState; Player sends the shoot ones and PlayerIsDead.
 */
using UnityEngine;

public enum MessageConstants
{
    PlayerShoot1,
    PlayerShoot2,
    PlayerShoot3,
    PlayerShoot4,
    unlookShoot1,
    unlookShoot2,
    unlookShoot3,
    unlookShoot4,
    PlayerIsDead,
    PlayerHeal,
    TakeDamagePlayer,
    TakeDamageCreep,
    TakeDamageBoss
};
