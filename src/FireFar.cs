/*
 * Fires Medusa's ranged attack. Each call spawns shoots copies of firePoison at this object's x
 * and z, at height 3, and gives each a coroutine that moves it every frame along Medusa's current
 * horizontal facing and destroys it after TimerToDashNear seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireFar : MonoBehaviour
{
    public GameObject firePoison;
    public float power = 10.0f;
    public int shoots = 7;
    public float TimerToDashNear = 3f;

    /// <summary>
    /// Set on each CreateAttactFar call and read by every running projectile coroutine, so all of
    /// them follow the Medusa passed last.
    /// </summary>
    private Medusa _medusa = null;

    public FireFar()
    {

    }

    public void CreateAttactFar(Medusa medusa)
    {
        _medusa = medusa;

        for (int i = 0; i < shoots; i++)
        {
            GameObject projetilMonitorando = Instantiate(firePoison, new Vector3(transform.position.x, 3, transform.position.z), Quaternion.identity) as GameObject;
            StartCoroutine(destroyParticleOnTimeEnded(projetilMonitorando));
        }
    }

    public IEnumerator destroyParticleOnTimeEnded(GameObject projetilMonitorando)
    {
        float timeAlive = 0f;
        var destroy = false;
        while (!destroy)
        {

            Vector3 direction = _medusa.Eyes.position - _medusa.transform.position;
            direction.Normalize();
            // y is zeroed after normalizing, so horizontal speed drops when Eyes sits above or
            // below the body: a direction of (0, 0.6, 0.8) moves at 0.8 × power.
            direction.y = 0;
            projetilMonitorando.transform.Translate(direction.x * Time.deltaTime * power, 0f, direction.z * Time.deltaTime * power);

            timeAlive += Time.deltaTime;
            if (timeAlive > TimerToDashNear)
            {
                destroy = true;
                Destroy(projetilMonitorando);
            }
            yield return new WaitForEndOfFrame();
        }
    }


}
