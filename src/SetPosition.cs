using UnityEngine;

public class SetPosition : MonoBehaviour {
    public Transform PositionToFollow;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The object follows on X and Z but keeps its own height.
        transform.position = new Vector3(PositionToFollow.position.x, transform.position.y, PositionToFollow.position.z);
	}
}
