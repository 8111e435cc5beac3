/*
 * Health fields inherited by Player, which clamps and updates them.
 */
using UnityEngine;

public class BaseEntity : MonoBehaviour {
    public int maxHealth = 100;
    public int currentHealth = 100;

}
