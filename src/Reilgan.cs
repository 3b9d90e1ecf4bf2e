/*
 * Fires one shot each time Shut is called. It plays the attached AudioSource, starts a coroutine
 * that shows the muzzle effect for 0.2 seconds, and spawns a bullet at the pricel transform tagged
 * with 2. Weapons calls Shut and getSpeedShot when its idGun is 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Reilgan : MonoBehaviour
{
    public GameObject bullet;
    public GameObject pricel;
    public GameObject particelSystem;
    private GameObject bulletCreator;
    public float speedShot = 2.5f;
    private AudioSource audioPlayer;

    // Start is called before the first frame update
    void Start()
    {
        // Shut plays this AudioSource, so the object needs one before the first shot.
        audioPlayer = GetComponent<AudioSource>();
    }

    public float getSpeedShot()
    {
        return speedShot;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Shut()
    {
        audioPlayer.Play();
        StartCoroutine(particleControl());
        bulletCreator = Instantiate(bullet, pricel.transform.position, pricel.transform.rotation);
        // The 2 passed here matches the idGun value that Weapons uses to pick this component.
        bulletCreator.GetComponent<Bullet>().setWeapoint(2);
    }

    public void enableParticleSystem(bool cmd)
    {
        particelSystem.SetActive(cmd);
    }
    IEnumerator particleControl()
    {
        enableParticleSystem(true);
        yield return new WaitForSeconds(0.2f);
        enableParticleSystem(false);
    }
}
