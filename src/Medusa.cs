/*
 * Boss entity driven by a state machine that Start creates in Summoning, after finding her
 * Animator, her NavMeshAgent and the object named "Player" as ChaseTarget; Update advances the
 * machine each frame. Her states run the three coroutines: one ends Summoning after three seconds,
 * and the shooting and dashing ones loop until the attack states stop them in Leave. Each
 * collision with a PlayerBullet costs 10 health.
 */
using System.Collections;
using System.Runtime;
using UnityEngine;

public class Medusa : BaseEntity
{
    [HideInInspector]
    public StateMachineManager<Medusa> Sm;

    [HideInInspector]
    public Transform ChaseTarget;

    [HideInInspector]
    public NavMeshAgent NavMeshAgent;

    public MeshRenderer MeshRendererFlag;

    public Transform Eyes;

    /// <summary>
    /// The ranges give the states hysteresis: Chasing starts shooting once the player is seen
    /// within 10, but AttackingFar only resumes chasing beyond 20, so a player at 15 keeps
    /// whichever state is current.
    /// </summary>
    public float FarAttackMinRange = 10f;
    public float FarAttackMaxRange = 20f;
    public float NearAttackMinRange = 5f;
    /// <summary>
    /// Added to ChaseTarget's position when aiming sight rays, so they point half a unit above its
    /// pivot.
    /// </summary>
    public Vector3 Offset = new Vector3(0, .5f, 0);
    public float TimerToShootFromFar = 2f;
    public float TimerToDashNear = .5f;

    public FireFar fireFar;

    public Animator anim;
    private int dashes;

    // Use this for initialization
    private void Start()
    {
        anim = GetComponentInChildren<Animator>();
        NavMeshAgent = GetComponent<NavMeshAgent>();
        ChaseTarget = GameObject.Find("Player").transform;

        Sm = new StateMachineManager<Medusa>(this);
        Sm.ChangeState(new AI.Medusa.Summoning());
        Sm.SetGlobal(new AI.Medusa.Global());
    }

    // Update is called once per frame
    private void Update()
    {
        Sm.Update();
    }

    public IEnumerator PrepareToStartBattle()
    {
        float time = 0;
        while (time < 3f)
        {
            time += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        Sm.ChangeState(new AI.Medusa.Chasing());
    }

    public IEnumerator PrepareToStartShooting()
    {
        float timeToShootAgain = 0f;
        while (true)
        {
            timeToShootAgain += Time.deltaTime;
            // The check is strict and the counter resets to 0, so with TimerToShootFromFar 2 the
            // first shot comes on the first frame past 2 seconds and any surplus time is dropped.
            if (timeToShootAgain > TimerToShootFromFar)
            {
                timeToShootAgain = 0;
                Shoot();
            }
            yield return new WaitForEndOfFrame();
        }
    }

    public IEnumerator PrepareToStartDashing()
    {
        float timeToDashAgain = 0f;
        while (true)
        {
            timeToDashAgain += Time.deltaTime;
            if (timeToDashAgain > TimerToDashNear)
            {
                timeToDashAgain = 0;
                Dash();
            }
            yield return new WaitForEndOfFrame();
        }
    }

    public void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "PlayerBullet")
        {
            TakeDamage(10);
        }
    }

    public void TakeDamage(int amount)
    {
        currentHealth -= amount;
        // Health is clamped to 0 only once it goes below zero, so landing exactly on 0 does not
        // send unlookShoot2. Defeating her unlocks the player's power 2, so it goes to the
        // player's machine.
        if (currentHealth < 0)
        {
            currentHealth = 0;
            ChaseTarget.GetComponent<Player>().Sm.SendMessageToState(MessageConstants.unlookShoot2);
        }
        
        // Sent to her own machine on every hit, including the one that clamps health to 0.
        Sm.SendMessageToState(MessageConstants.TakeDamageBoss);
    }

    private void Dash()
    {

    }
    private void Shoot()
    {
        fireFar.CreateAttactFar(this);
    }


}
