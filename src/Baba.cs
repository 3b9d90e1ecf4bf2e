/*
 * Runs a melee enemy that chases the player over the NavMesh, stops at a striking distance and
 * hurts the player at most once per 1.1 seconds. Each frame, Update reads the Enemy component's
 * live flag. While it is set, the enemy moves or attacks; otherwise OnDie shuts off its collider
 * and agent. Damage is reached from bullet collisions and from the per-frame checks in
 * VolnaEnabled. It lowers lives, pauses movement through annimationDefender and calls
 * UpdateEnemyCounts once lives reach zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class Baba : MonoBehaviour
{

    public GameObject target;

    NavMeshAgent agent;

    Animator animaControl;

    bool animDefend;

    /// <summary>
    /// Three lives: a weapon 0 bullet at 0.35 needs nine hits (eight hits remove 2.8 and leave
    /// 0.2), while a weapon 2 bullet at 4 needs one.
    /// </summary>
    float lives = 3;
    float distanceTarget;
    public float distancePlayer = 0.75f;
    public float distanceArmor = 0.9f;

    PlayerController playerController;

    GameObject scene;

    public bool attack;
 

    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        playerController = target.GetComponent<PlayerController>();
        agent = GetComponent<NavMeshAgent>();
        animaControl = GetComponent<Animator>();
        scene = GameObject.FindGameObjectWithTag("sceneControl");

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
                // With armor the enemy stops at 0.9 instead of 0.75. At 0.8 from the player it
                // therefore strikes only while armor is above zero, and otherwise keeps closing
                // in.
                if(PlayerController.Armor > 0)
                {
                    distanceTarget = distanceArmor;
                }
                else
                {
                    distanceTarget = distancePlayer;
                }

                // Turned back on here because Damage switches the agent off; it stays off for the
                // whole defend pause.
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

                    // The attack flag lets only one Attack coroutine run, so standing in range
                    // gives one SetDamage call roughly every 1.1 seconds.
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
    }
  

    /// <summary>
    /// Sets animDefend for 0.55 seconds, which suspends chasing in Update and blocks the wave-pause
    /// damage in VolnaEnabled.
    /// </summary>
    IEnumerator annimationDefender()
    {
        animaControl.SetFloat("State1", 2f);
        animDefend = true;
        yield return new WaitForSeconds(0.55f);
        animDefend = false;
    }

    void OnDie()
    {
        GetComponent<CapsuleCollider>().enabled = false;
        GetComponent<NavMeshAgent>().enabled = false;
        animaControl.SetFloat("State1", 3f);
    }

    float getDamage(int weapointId)
    {
        switch(weapointId)
        {
            case 0:
                return 0.35f;

            case 1:
                return 0.08f;

            case 2:
                return 4f;
        }

        // Weapon ids other than 0, 1 and 2 deal no damage.
        return 0;
    }

    /// <summary>
    /// Type 0 is the wave-pause pulse, type 1 a bullet (damage taken from its weapon id, then the
    /// bullet is destroyed) and type 2 a flat 5 from the pizdik flag. The collision is read only
    /// for type 1, so the other types pass null.
    /// </summary>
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
        else if (type == 2)
        {
            lives -= 5;
        }

        GetComponent<NavMeshAgent>().enabled = false;
        StartCoroutine(annimationDefender());

        // UpdateEnemyCounts runs only while Enemy.live is still set.
        if (lives <= 0 && GetComponent<Enemy>().live)
        {
            GetComponent<Enemy>().UpdateEnemyCounts();
        }
    }
    void VolnaEnabled()
    {
       
        // Each pulse starts the defend pause, so the 0.5 loss repeats about every 0.55 seconds:
        // three lives last six pulses, near 2.75 seconds.
        if (Scene.VolnaEnabled == false && animDefend == false)
        {
            Damage(0, null); 
        }

        // Not gated by animDefend, so a 5-point hit lands on every frame the flag is set.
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
