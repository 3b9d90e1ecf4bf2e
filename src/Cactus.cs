/*
 * Runs a melee cactus that chases the player and strikes at most once per 1.1 seconds in range.
 * Once Enemy.live is cleared, it lies down with its box collider and agent off. Damage arrives
 * from collisions and from the per-frame VolnaEnabled checks. Each hit lowers lives and starts a
 * 1.1 second defend pause during which the cactus neither moves nor attacks. It calls
 * UpdateEnemyCounts when lives reach zero while live is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class Cactus : MonoBehaviour
{

    public GameObject target;

    NavMeshAgent agent;

    Animator animaControl;

    bool animDefend;


    /// <summary>
    /// Three lives: weapon 0 at 0.45 needs seven hits, weapon 1 at 0.13 needs 24 and weapon 2 needs
    /// one.
    /// </summary>
    float lives = 3;

    public float distancePlayer = 0.75f;
    public float distanceArmor = 0.9f;
    float distanceTarget;

    PlayerController playerController;

    public bool attack;

    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        playerController = target.GetComponent<PlayerController>();
        agent = GetComponent<NavMeshAgent>();
        animaControl = GetComponent<Animator>();

        agent.enabled = false;
        agent.enabled = true;
    }

    void Update()
    {
        if (GetComponent<Enemy>().live)
        {
            VolnaEnabled();
            if (animDefend == false)
            {
                // Armor raises the stopping distance from 0.75 to 0.9.
                if (PlayerController.Armor > 0)
                {
                    distanceTarget = distanceArmor;
                }
                else
                {
                    distanceTarget = distancePlayer;
                }
                // Turns the agent back on after Damage switched it off.
                GetComponent<NavMeshAgent>().enabled = true;

                if (Vector3.Distance(transform.position, target.transform.position) > distanceTarget)
                {
                   
                    agent.SetDestination(target.transform.position);
                    animaControl.SetFloat("State1", 1f);
                    animaControl.SetFloat("State", 0f);
                }
                else
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), 4 * Time.deltaTime);
                    agent.SetDestination(transform.position);
                    animaControl.SetFloat("State1", 4f);
                    animaControl.SetFloat("State", 0f);

                    // The attack flag allows one Attack coroutine at a time, so SetDamage fires
                    // about every 1.1 seconds.
                    if (attack == false)
                    {
                        StartCoroutine(Attack());
                    }
                }
            }
        }
        else
        {

            OnDie();
        }
    }

  
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "bullet")
        {

            Damage(1, collision);
        }
        // Any collision while the pizdik flag is set also costs 5. A bullet contact can therefore
        // apply both a type 1 and a type 2 hit in one call.
        if(PlayerController.pizdik == true)
        {
            Damage(2, null);
        }
    }

    public void Damage(int type, Collision collision)
    {
        if (type == 0)
        {
            lives -= 0.5f;
        }
        else if (type == 1)
        {
            lives -= getDamage(collision.gameObject.GetComponent<Bullet>().getWeapoint());
            Destroy(collision.gameObject);
        }
        else if(type == 2)
        {
            lives -= 5;
        }
        GetComponent<NavMeshAgent>().enabled = false;
        StartCoroutine(annimationDefender());

        if (lives <= 0 && GetComponent<Enemy>().live)
        {
            GetComponent<Enemy>().UpdateEnemyCounts();
        }
    }

    IEnumerator annimationDefender()
    {
        animaControl.SetFloat("State1", 2f);
        animDefend = true;
        yield return new WaitForSeconds(1.1f);
        animDefend = false;
    }

    void OnDie()
    {
        GetComponent<BoxCollider>().enabled = false;
        GetComponent<NavMeshAgent>().enabled = false;
        animaControl.SetFloat("State1", 3f);
    }

    float getDamage(int weapointId)
    {
        switch (weapointId)
        {
            case 0:
                return 0.45f;

            case 1:
                return 0.13f;

            case 2:
                return 4f;


        }

        return 0;
    }
    void VolnaEnabled()
    {
       
        // Each 0.5 pulse starts the 1.1 second pause, so three lives last six pulses, about 5.5
        // seconds.
        if (Scene.VolnaEnabled == false && animDefend == false)
        {
            Damage(0, null); 
        }

        if (PlayerController.pizdik == true)
        {
            Damage(2, null);
        }
    }

    IEnumerator Attack()
    {
        attack = true;
        playerController.SetDamage();



        yield return new WaitForSeconds(1.1f);

        attack = false;

    }



}
