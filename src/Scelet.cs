/*
 * Controls a melee enemy with the same logic as Palec. While Enemy reports it alive, it chases the
 * player, stops at 0.9 units if the player has armor or 0.75 otherwise, turns toward the player
 * and calls SetDamage once per 1.1 s cooldown. Bullets, Scene.VolnaEnabled being false and
 * PlayerController.pizdik lower its three lives through Damage, and each hit pauses it in a 1.1 s
 * defend state. Once dead, it disables its collider and agent and shows the death animation state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Scelet : MonoBehaviour
{
    public GameObject target;
    private NavMeshAgent agent;
    private Animator animaControl;
    private bool animDefend;
    /// <summary>
    /// Three lives. For example, weapon 0 bullets at 0.35 each leave 0.2 after eight hits, so the
    /// ninth kills; weapon 2 at 4 kills at once.
    /// </summary>
    private float lives = 3;
    private float distanceTarget;
    public float distancePlayer = 0.75f;
    public float distanceArmor = 0.9f;
    private PlayerController playerController;
    public bool attack;
	// Use this for initialization
	void Start ()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        playerController = target.GetComponent<PlayerController>();
        agent = GetComponent<NavMeshAgent>();
        animaControl = GetComponent<Animator>();
        agent.enabled = false;
        agent.enabled = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (GetComponent<Enemy>().live)
        {
            VolnaEnabled();
            if (!animDefend)
            {
                if (PlayerController.Armor > 0)
                {
                    distanceTarget = distanceArmor;
                }
                else
                {
                    distanceTarget = distancePlayer;
                }
                // Turned back on every frame because every call to Damage switches the agent off.
                GetComponent<NavMeshAgent>().enabled = true;
                if (Vector3.Distance(transform.position, target.transform.position) > distanceTarget)
                {
                    agent.SetDestination(target.transform.position);
                    animaControl.SetFloat("State1", 1);
                    animaControl.SetFloat("State", 0);
                }
                else
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation,
                                Quaternion.LookRotation(target.transform.position - transform.position),
                                4f * Time.deltaTime);
                    // Aiming the agent at its own position stops it within reach while the
                    // rotation keeps it facing the player.
                    agent.SetDestination(transform.position);
                    animaControl.SetFloat("State1", 4);
                    animaControl.SetFloat("State", 0);

                    // The attack flag covers the 1.1 s wait, which limits SetDamage to one call
                    // per cooldown.
                    if (!attack)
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

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "bullet")
        {   
            Damage(1, collision);
        }
    }

    IEnumerator annimationDefender()
    {
        animaControl.SetFloat("State1", 2);
        animDefend = true;
        yield return new WaitForSeconds(1.1f);
        animDefend = false;
    }

    void OnDie ()
    {
        GetComponent<CapsuleCollider>().enabled = false;
        GetComponent<NavMeshAgent>().enabled = false;
        animaControl.SetFloat("State1", 3);
    }

    /// <summary>
    /// Weapon ids 0, 1 and 2 remove 0.35, 0.08 and 4 lives; any other id removes none.
    /// </summary>
    float getDamage(int weapointId)
    {

        switch (weapointId)
        {
            case 0:
                return 0.35f;
            case 1:
                return 0.08f;
            case 2:
                return 4f;
            default:
                return 0;
        }
    }

    public void Damage (int type, Collision collision)
    {
        if (type == 0)
        {
            //запал
            lives -= 0.5f;
        }
        else if (type == 1)
        {
            //пуля
            lives -= getDamage(collision.gameObject.GetComponent<Bullet>().getWeapoint()); 
            Destroy(collision.gameObject);
        }
        else if (type == 2)
        {
            //урон корабля 
            lives -= 5;
        }
        GetComponent<NavMeshAgent>().enabled = false;
        StartCoroutine(annimationDefender());

        // UpdateEnemyCounts runs only while Enemy still reports the enemy alive.
        if (lives <= 0 && GetComponent<Enemy>().live == true)
        {
            GetComponent<Enemy>().UpdateEnemyCounts();
        }
    }

    void VolnaEnabled()
    {
        // Runs on each live frame: while Scene.VolnaEnabled is false, a 0.5 hit lands whenever the
        // defend state has ended, so six hits about 1.1 s apart empty the three lives in roughly
        // 5.5 s.
        if (Scene.VolnaEnabled == false && animDefend == false)
        {
            Damage(0, null);
        }
        // pizdik being true removes 5 lives per frame, more than the three available.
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
