using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the health slider in step with the player's health through static events.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    public PlayerHealth() { }

    private System.Action _showHealth;

    void Start()
    {
        var healthSlider = GameObject.Find("healthSlider").GetComponent<Slider>();
        var player = GameObject.Find("Player").GetComponent<Player>();

        // The handler holds the slider and player it found, and is removed when this object is
        // destroyed.
        _showHealth = () => healthSlider.value = player.currentHealth;
        MailMan.TakeDamagePlayerEvent += _showHealth;
        MailMan.HealPlayerEvent += _showHealth;

    }

    void OnDestroy()
    {
        MailMan.TakeDamagePlayerEvent -= _showHealth;
        MailMan.HealPlayerEvent -= _showHealth;
    }

}
