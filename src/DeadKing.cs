/*
 * Runs a melee enemy that chases the player, stops at a striking distance and calls SetDamage at
 * most once per 1.1 seconds. Each frame, Update checks the Enemy component's live flag. While it
 * is set, the enemy runs the VolnaEnabled checks and then moves or attacks; otherwise OnDie shuts
 * off its collider and agent. Each Damage call lowers lives, starts a 1.1 second defend pause and
 * calls UpdateEnemyCounts once lives reach zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class DeadKing : MonoBehaviour
{

    public GameObject target;

    NavMeshAgent agent;

    Animator animaControl;

    bool animDefend;

    /// <summary>
    /// Three lives: weapon 0 at 0.35 needs nine hits, weapon 1 at 0.08 needs 38, and weapon 2 at 4
    /// needs one.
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
                // Armor moves the stopping distance from 0.75 to 0.9, so at 0.8 away the enemy
                // attacks only while armor is above zero.
                if(PlayerController.Armor > 0)
                {
                    distanceTarget = distanceArmor;
                }
                else
                {
                    distanceTarget = distancePlayer;
                }

                // Turned back on here because every Damage call switches the agent off.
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

                    // Only one Attack coroutine runs at a time, so being in range costs the player
                    // one SetDamage call about every 1.1 seconds.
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
    /// Holds animDefend for 1.1 seconds, stopping movement and attacks and blocking the wave-pause
    /// pulse.
    /// </summary>
    IEnumerator annimationDefender()
    {
        animaControl.SetFloat("State1", 2f);
        animDefend = true;
        yield return new WaitForSeconds(1.1f);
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
        switch (weapointId)
        {
            case 0:
                return 0.35f;

            case 1:
                return 0.08f;

            case 2:
                return 4f;
        }

        // Weapon ids outside 0 to 2 deal no damage.
        return 0;
    }

      /// <summary>
      /// Type 0 is the wave-pause pulse, type 1 a bullet (damage by weapon id, then the bullet is
      /// destroyed) and type 2 a flat 5. The collision is read only for type 1, which is why the
      /// others pass null.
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
       
        // Each 0.5 pulse starts the 1.1 second pause, so three lives last six pulses, about 5.5
        // seconds.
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
