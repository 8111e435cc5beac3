/*
 * Polls Z, X, C and V each frame and raises the matching MailMan event for every key pressed that
 * frame.
 */
using UnityEngine;

public class InputPooling : MonoBehaviour {

    public InputPooling()
    {

    }
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Invoking an event that has no subscriber throws, since the delegate is then null.
		if(Input.GetKeyDown(KeyCode.Z))
        {
            MailMan.ZKeyDownEvent();
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            MailMan.XKeyDownEvent();
        }
        if(Input.GetKeyDown(KeyCode.C))
        {
            MailMan.CKeyDownEvent();
        }
        if (Input.GetKeyDown(KeyCode.V))
        {
            MailMan.VKeyDownEvent();
        }
	}
}
