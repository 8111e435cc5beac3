/*
 * Enemy whose behaviour lives in a state machine built in Awake, starting in Patrolling. Update
 * advances it each frame, and trigger entries go to the current state.
 */
using UnityEngine;

public class SimpleEnemy : BaseEntity
{
    [HideInInspector]
    public StateMachineManager<SimpleEnemy> Sm;

    [HideInInspector]
    public Transform ChaseTarget;

    [HideInInspector]
    public NavMeshAgent NavMeshAgent;

    public Transform[] WayPoints;

    public Transform Eyes;
    public MeshRenderer MeshRendererFlag;

    public float SearchingTurnSpeed = 120f;
    public float SearchingDuration = 4f;
    public float SightRange = 5f;
    public float LastAttack;
    public Vector3 Offset = new Vector3(0, .5f, 0);
    public float AttackCooldown = 1f;

    private void Awake()
    {
        NavMeshAgent = GetComponent<NavMeshAgent>();
        Sm = new StateMachineManager<SimpleEnemy>(this);
        Sm.ChangeState(new AI.SimpleEnemy.Patrolling());
        Sm.SetGlobal(new AI.SimpleEnemy.Global());
    }

    private void Update()
    {
        Sm.Update();
    }

    public void Attack(Player player)
    {

        // A LastAttack of 0, its starting value, always allows an attack. After a hit at 5.0 with
        // AttackCooldown 1, the next lands only once Time.time passes 6.0.
        if (LastAttack == 0 || Time.time - LastAttack > AttackCooldown)
        {
            LastAttack = Time.time;
            player.TakeDamage(10);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        Sm.GetCurrentState().OnTriggerEnter(other);
    }
}
