/*
 * Spawns a fireBolt one unit above this object, turned toward character.coordPosition, and
 * destroys it after TimerToDashNear seconds. CreateFire1 picks the yaw and ensures a gravity-free
 * Rigidbody, then a coroutine counts the lifetime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fire1 : MonoBehaviour {

    public GameObject fireBolt;
    public CharacterAnimation character;
    public float power = 10.0f;
    public float TimerToDashNear = 5f;

    void Awake()
    {
        
    }

    public void CreateFire1() {

        int x = 0, y = 0, z = 0;
        // Yaw in degrees: Norte 0, Leste 90, Sul 180, Oeste 270; any other value leaves y at 0,
        // the same as Norte.
        switch (character.coordPosition)
        {
            case CharacterAnimation.Coordenadas.Norte:
                z = 1;
                y = 0;
                break;
            case CharacterAnimation.Coordenadas.Sul:
                z = -1;
                y = 180;
                break;
            case CharacterAnimation.Coordenadas.Oeste:
                x = -1;
                y = 270;
                break;
            case CharacterAnimation.Coordenadas.Leste:
                x = 1;
                y = 90;
                break;
        }
        GameObject projetilMonitorando = (GameObject)Instantiate(fireBolt, new Vector3(transform.position.x, transform.position.y + 1.0f, transform.position.z), Quaternion.identity);
        // A Rigidbody is added only when the prefab lacks one; an existing one keeps its own
        // settings.
        if (!projetilMonitorando.GetComponent<Rigidbody>())
        {
            Rigidbody rigTemp = projetilMonitorando.AddComponent<Rigidbody>();
            rigTemp.useGravity = false;
            rigTemp.freezeRotation = true;
            rigTemp.angularDrag = 0;
            rigTemp.mass = 0;
        }
        projetilMonitorando.transform.rotation = Quaternion.Euler(0f, y, 0f);
        StartCoroutine(destroyParticleOnTimeEnded(projetilMonitorando, x, y, z));
    }

    /// <summary>
    /// Adds Time.deltaTime once per frame; with TimerToDashNear 5, the bolt is destroyed on the
    /// first frame whose running total exceeds 5 seconds. The coroutine runs on this component, so
    /// deactivating this GameObject stops the countdown.
    /// </summary>
    public IEnumerator destroyParticleOnTimeEnded(GameObject projetilMonitorando, int x, int y, int z)
    {
        float timeAlive = 0f;
        bool destroy = false;
        while (!destroy)
        {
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
