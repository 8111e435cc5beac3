/*
 * Drives two UI bars from the Fire1 button. While the spawn bar's parent is active, each press
 * fills it by one, and after maxCount presses the boss bar replaces it at full health. Otherwise
 * each press takes 100 from the boss's health, and at zero or below the spawn bar comes back
 * empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossBarManager : MonoBehaviour
{
    public int maxBossHealth;
    public int currentHealthBoss;
    public int maxCount;
    public int currentCount;

    public Slider bossSlider;
    public Slider bossSpawnSlider;

    // Use this for initialization
    void Start()
    {
        // These assignments override any values set in the Inspector for the public fields.
        currentCount = 0;
        maxCount = 10;
        maxBossHealth = 1000;
        currentHealthBoss = 1000;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            if (bossSpawnSlider.transform.parent.gameObject.activeInHierarchy)
            {
                IncrementSpawnBar();
            }
            else
            {
                HitingBoss(100);
            }
        }
    }

    void Spawn()
    {
        currentCount = 0;
        bossSpawnSlider.transform.parent.gameObject.SetActive(false);
        currentHealthBoss = maxBossHealth;
        bossSlider.transform.parent.gameObject.SetActive(true);
        bossSpawnSlider.value = currentCount;
        bossSlider.value = currentHealthBoss;
    }

    void BossDefeated()
    {
        currentHealthBoss = maxBossHealth;
        bossSlider.transform.parent.gameObject.SetActive(false);
        currentCount = 0;
        bossSpawnSlider.transform.parent.gameObject.SetActive(true);
        bossSpawnSlider.value = currentCount;
        bossSlider.value = currentHealthBoss;
    }

    void IncrementSpawnBar()
    {
        currentCount = currentCount + 1;
        // With maxCount 10, the tenth press calls Spawn, which zeroes currentCount, so the next
        // line sets the spawn slider to 0.
        if (currentCount >= maxCount)
        {
            Spawn();
        }
        bossSpawnSlider.value = currentCount;
    }

    void HitingBoss(int amount)
    {
        currentHealthBoss = currentHealthBoss - amount;
        bossSlider.value = currentHealthBoss;
        // At 1000 health and 100 per press, the tenth press reaches 0, which counts as defeated.
        if (currentHealthBoss <= 0)
        {
            BossDefeated();
        }
    }
}
