/*
 * Fires a four-bullet blast each time Shut is called. It plays the AudioSource, shows the muzzle
 * effect for 0.2 seconds through a coroutine, and spawns one bullet at each of four pricel
 * transforms, each tagged with 0. Weapons calls Shut and getSpeedShot when its idGun is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shotgan : MonoBehaviour
{
    public GameObject bullet;
    /// <summary>
    /// Must hold at least four entries, because Shut reads indexes 0 to 3 and ignores any others.
    /// Each bullet takes its position and rotation from one entry.
    /// </summary>
    public GameObject[] pricel;
    public GameObject particelSystem;
    private GameObject bulletCreator;
    public float speedShot = 1.1f;
    private AudioSource audioPlayer;

    // Start is called before the first frame update
    void Start()
    {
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
    //Процедура стрельбы из обреза
    public void Shut()
    {
        audioPlayer.Play();
        StartCoroutine(particleControl());
        bulletCreator = Instantiate(bullet, pricel[0].transform.position, pricel[0].transform.rotation);
        bulletCreator.GetComponent<Bullet>().setWeapoint(0);
        bulletCreator = Instantiate(bullet, pricel[1].transform.position, pricel[1].transform.rotation);
        bulletCreator.GetComponent<Bullet>().setWeapoint(0);
        bulletCreator = Instantiate(bullet, pricel[2].transform.position, pricel[2].transform.rotation);
        bulletCreator.GetComponent<Bullet>().setWeapoint(0);
        bulletCreator = Instantiate(bullet, pricel[3].transform.position, pricel[3].transform.rotation);
        bulletCreator.GetComponent<Bullet>().setWeapoint(0);
    }

    //Процедура включения эффекта излучения
    public void enableParticleSystem(bool cmd)
    {
        particelSystem.SetActive(cmd);
    }
    //Процедура кратковременной визуализации системы эффектов
    IEnumerator particleControl()
    {
        // Switches the effect on, waits 0.2 seconds of scaled game time, then switches it off;
        // Shut starts this coroutine and does not wait for it.
        enableParticleSystem(true);
        yield return new WaitForSeconds(0.2f);
        enableParticleSystem(false);
    }
}
