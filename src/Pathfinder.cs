/*
 * Sends this object's NavMeshAgent once, in Start, to destination's position at that moment; later
 * moves of destination are not followed.
 */
using UnityEngine;

public class Pathfinder : MonoBehaviour
{
    public Transform destination;
    private NavMeshAgent agent;

    public Pathfinder()
    {

    }
    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
        agent.SetDestination(destination.position);
    }
}
