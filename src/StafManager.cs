/*
 * Activates the staff's power children one at a time as the Fire1 button is pressed.
 */
using UnityEngine;

public class StafManager : MonoBehaviour {
    public int count; 

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // count 0 enables power1, 1 enables power2, and 2 or more enables power3, so presses after
        // the third only retry power3. count is public, so its starting value shifts this order.
        if (Input.GetButtonDown("Fire1"))
        {
            if (count == 0)
                EnableWaterPower();
            else if (count == 1)
                EnableEarthPower();
            else
                EnableFirePower();

            count++;            
        }
	}



    private void EnableWaterPower()
    {
        // GameObject.Find sees only active objects and returns null when Staff is missing, which
        // makes the loop throw. The loop visits direct children only.
        GameObject Staff = GameObject.Find("Staff");
        foreach (Transform g in Staff.transform)
        {
            if (g.gameObject.name.Equals("power1") && !g.gameObject.activeInHierarchy)
            {
                g.gameObject.SetActive(true);
            }
        }
    }

    private void EnableEarthPower()
    {
        GameObject Staff = GameObject.Find("Staff");
        foreach (Transform g in Staff.transform)
        {
            if (g.gameObject.name.Equals("power2") && !g.gameObject.activeInHierarchy)
            {
                g.gameObject.SetActive(true);
            }
        }
    }

    private void EnableFirePower()
    {
        GameObject Staff = GameObject.Find("Staff");
        foreach (Transform g in Staff.transform)
        {
            if (g.gameObject.name.Equals("power3") && !g.gameObject.activeInHierarchy )
            {
                g.gameObject.SetActive(true);
            }
        }
    }
}
