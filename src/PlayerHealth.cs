using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the health slider in step with the player's health through static events.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    public PlayerHealth() { }

    void Start()
    {
        var healthSlider = GameObject.Find("healthSlider").GetComponent<Slider>();
        var player = GameObject.Find("Player").GetComponent<Player>();

        // The lambdas hold the slider and player they found; they are never removed, so they still
        // fire after this object is destroyed.
        MailMan.TakeDamagePlayerEvent += () => healthSlider.value = player.currentHealth;
        MailMan.HealPlayerEvent += () => healthSlider.value = player.currentHealth;

    }

}
