using UnityEngine;

/// <summary>
/// This component has no behaviour; Start and Update are empty.
/// </summary>
public class AttackingWithRage : MonoBehaviour
{
    public AttackingWithRage()
    {

    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
