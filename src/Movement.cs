/*
 * Sets the rigidbody's x and z velocity from the Horizontal and Vertical axes each frame, keeping
 * its y velocity. Full diagonal input gives about 14.1 at maxSpeed 10.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public float vMove, hMove;
    public float maxSpeed = 10.0f;

    GameObject Character;
    Movement move;

    // Use this for initialization
    void Start()
    {
        Character = GameObject.Find("Character");
    }

    // Update is called once per frame
    void Update()
    {
        hMove = Input.GetAxis("Horizontal");
        vMove = Input.GetAxis("Vertical");
        GetComponent<Rigidbody>().velocity = new Vector3(hMove * maxSpeed, GetComponent<Rigidbody>().velocity.y, vMove * maxSpeed);
    }
}
