/*
 * Player character that forwards Z, X, C and V presses from MailMan to its state machine as the
 * PlayerShoot1 to PlayerShoot4 messages. Awake subscribes and OnDestroy unsubscribes. Start builds
 * the machine in the Idle state with a Global state, and Update ticks it once a frame, so Sm is
 * null until Start has run. Shoot methods rate-limit each kind of shot against Time.time, and
 * damage and healing clamp currentHealth and raise MailMan events.
 */
using UnityEngine;
using AI.Player;


public class Player : BaseEntity
{
    
    

    public MeshRenderer MeshRendererFlag;

    public Fire1 fire1;

    [HideInInspector]
    public StateMachineManager<Player> Sm;
    [HideInInspector]
    public Transform ChaseTarget;
    [HideInInspector]
    public NavMeshAgent NavMeshAgent;

    /// <summary>
    /// Minimum seconds between two shots of each kind.
    /// </summary>
    public float TimerCooldownShoot1;
    public float TimerCooldownShoot2;
    public float TimerCooldownShoot3;
    public float TimerCooldownShoot4;
    /// <summary>
    /// Time.time of each kind's last shot; these are zeroed in Start, so a shot with cooldown 2
    /// first succeeds once Time.time passes 2.
    /// </summary>
    private float TimerLastShoot1;
    private float TimerLastShoot2;
    private float TimerLastShoot3;
    private float TimerLastShoot4;

    private Animator _animator;
    private CharacterAnimation _charAnim;

    // STAFF
    private bool power1 = true;
    /// <summary>
    /// Unlock flags, with power1 starting true; they are set by the unlookShoot methods and read
    /// through the isPower…Realease getters.
    /// </summary>
    private bool power2;
    private bool power3;
    private bool power4;

    void Awake()
    {
        MailMan.ZKeyDownEvent += OnZKeyDown;
        MailMan.XKeyDownEvent += OnXKeyDown;
        MailMan.CKeyDownEvent += OnCKeyDown;
        MailMan.VKeyDownEvent += OnVKeyDown;

        _animator = transform.GetComponentInChildren<Animator>();
        _charAnim = transform.GetComponentInChildren<CharacterAnimation>();
    }

    void OnDestroy()
    {
        MailMan.ZKeyDownEvent -= OnZKeyDown;
        MailMan.XKeyDownEvent -= OnXKeyDown;
        MailMan.CKeyDownEvent -= OnCKeyDown;
        MailMan.VKeyDownEvent -= OnVKeyDown;
    }

    void OnZKeyDown()
    {
        Sm.SendMessageToState(MessageConstants.PlayerShoot1);
    }

    void OnXKeyDown()
    {
        Sm.SendMessageToState(MessageConstants.PlayerShoot2);
    }

    void OnCKeyDown()
    {
        Sm.SendMessageToState(MessageConstants.PlayerShoot3);
    }

    void OnVKeyDown()
    {
        Sm.SendMessageToState(MessageConstants.PlayerShoot4);
    }

    void Start()
    {
        TimerLastShoot1 = 0f;
        TimerLastShoot2 = 0f;
        TimerLastShoot3 = 0f;
        TimerLastShoot4 = 0f;

        NavMeshAgent = GetComponent<NavMeshAgent>();

        // GameObject.Find returns null when no active object named Player exists, and .transform
        // then throws.
        ChaseTarget = GameObject.Find("Player").transform;

        Sm = new StateMachineManager<Player>(this);
        Sm.ChangeState(new Idle());
        Sm.SetGlobal(new Global());
    }

    void Update()
    {
        Sm.Update();
    }

    // Método inserido para testar o player tomando dano
    public void TakeDamage(int amount)
    {
        currentHealth -= amount;
        // Example: health 5 and amount 10 give -5, which is clamped to 0; PlayerIsDead is then
        // sent and no damage event is raised. Further hits at 0 send PlayerIsDead again.
        if (currentHealth <= 0)
        {
            currentHealth = 0;
            Sm.SendMessageToState(MessageConstants.PlayerIsDead);
            Debug.Log("Player is DEAD!!!!");
        }
        else
            MailMan.TakeDamagePlayerEvent();
    }

    public void Heal(int amount)
    {
        // Clamped to maxHealth; HealPlayerEvent is raised even when health was already full, and
        // it throws if nothing has subscribed.
        currentHealth += amount;
        if (currentHealth > maxHealth)
            currentHealth = maxHealth;

        MailMan.HealPlayerEvent();
    }

    public void OnCollisionEnter(Collision other) {
        Debug.Log("collition");
    }
    public void OnTriggerEnter(Collider other)
    {
        // Each trigger entry with tag PoisonHit costs 10 health.
        if (other.gameObject.tag == "PoisonHit") {
            Debug.Log("OnTrigger2");
            TakeDamage(10);
        }
    }

    bool isDead()
    {
        // True for 0 or below, the value TakeDamage clamps to.
        return currentHealth < 1 ? true : false;
    }

    #region SHOOT
    public void unlookShoot1()
    {
        power1 = true;
    }
    public void unlookShoot2()
    {
        power2 = true;
    }
    public void unlookShoot3()
    {
        power3 = true;
    }
    public void unlookShoot4()
    {
        power4 = true;
    }

    public bool isPower1Realease()
    {
        return power1;
    }

    public bool isPower2Realease()
    {
        return power2;
    }

    public bool isPower3Realease()
    {
        return power3;
    }

    public bool isPower4Realease()
    {
        return power4;
    }
    
    bool canShoot1()
    {
        // Strict comparison: with cooldown 0.5 and a last shot at 10.0, shooting is allowed only
        // once Time.time exceeds 10.5. The other canShoot methods work the same way.
        if (TimerLastShoot1 + TimerCooldownShoot1 < Time.time)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    bool canShoot2()
    {
        if (TimerLastShoot2 + TimerCooldownShoot2 < Time.time)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    bool canShoot3()
    {
        if (TimerLastShoot3 + TimerCooldownShoot3 < Time.time)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    bool canShoot4()
    {
        if (TimerLastShoot4 + TimerCooldownShoot4 < Time.time)
        {
            return true;
        }
        else
        {
            return false;
        }
    }




    /// <summary>
    /// The timestamp is taken only when the cooldown allows a shot, so rejected presses do not
    /// restart the cooldown.
    /// </summary>
    public void Shoot1()
    {
        if (canShoot1())
        {
            TimerLastShoot1 = Time.time;
            fire1.CreateFire1();
        }
    }
    public void Shoot2()
    {
        if (canShoot2())
        {
            TimerLastShoot2 = Time.time;
            Debug.Log("Player Atirou 2");
        }

    }
    public void Shoot3()
    {
        if (canShoot3())
        {
            TimerLastShoot3 = Time.time;
            Debug.Log("Player Atirou 3");
        }

    }
    public void Shoot4()
    {
        if (canShoot4())
        {
            TimerLastShoot4 = Time.time;
            Debug.Log("Player Atirou 4");
        }

    }
    #endregion
}
