/*
 * Runs a melee bat that chases the player and strikes when close, and on death sinks vertically
 * before switching its own script off. While active is set, Update first runs the VolnaEnabled
 * damage checks. It then chases and attacks when Enemy.live is set, or otherwise performs the
 * sinking. Damage lowers lives, pauses movement for 1.1 seconds through annimationDefender and
 * calls UpdateEnemyCounts when lives run out. createInMagick clears active, after which Update
 * does nothing at all.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class Bat : MonoBehaviour
{

    public GameObject target;

    public bool active = true;

    NavMeshAgent agent;

    Animator animaControl;

    bool animDefend;

    /// <summary>
    /// Two lives: weapon 0 at 0.65 takes four hits, weapon 1 at 0.4 takes five and weapon 2 takes
    /// one.
    /// </summary>
    float lives = 2;

    float distanceTarget;
    public float distancePlayer = 0.55f;
    public float distanceArmor = 0.88f;


    PlayerController playerController;

    public bool attack;
    

    GameObject scene;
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

    /// <summary>
    /// Sets State1 to 6 and halts every branch of Update, since all of Update sits under the active
    /// check.
    /// </summary>
    void createInMagick()
    {
        active = false;
        animaControl.SetFloat("State1", 6f);
    }

    void Update()
    {
        if (active)
        {


            // Runs before the live check, so the damage checks continue while the bat sinks after
            // death. Damage still calls UpdateEnemyCounts only while live is set.
            VolnaEnabled();
            if (GetComponent<Enemy>().live)
            {
                if (animDefend == false)
                {
                    // Armor moves the stopping distance from 0.55 to 0.88.
                    if (PlayerController.Armor > 0)
                    {
                        distanceTarget = distanceArmor;
                    }
                    else
                    {
                        distanceTarget = distancePlayer;
                    }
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

                        // Only one Attack coroutine runs at a time, giving one SetDamage call
                        // about every 1.1 seconds in range.
                        if (attack == false)
                        {
                            StartCoroutine(Attack());
                        }
                    }
                }
            }
            else
            {

                GetComponent<CapsuleCollider>().enabled = false;
                GetComponent<NavMeshAgent>().enabled = false;
                Scene sceneControl = scene.GetComponent<Scene>();

                // Sinks toward y -2.503, or toward 2.407 when the scene count is 2, at 0.5 units
                // per second; from y 0 the first case takes about five seconds.
                Vector3 destination = new Vector3(transform.position.x, -2.503f, transform.position.z);

                if (sceneControl.GetSceneCount() == 2)
                {
                    destination = new Vector3(transform.position.x, 2.407f, transform.position.z);
                }

                transform.position = Vector3.MoveTowards(transform.position, destination, Time.deltaTime * 0.5f);

                // MoveTowards lands exactly on the destination, so this test ends the sinking.
                // Disabling the component stops Update for good, which leaves State1 at 3.
                if (transform.position == destination)
                {

                    GetComponent<Bat>().enabled = false;

                }
                animaControl.SetFloat("State1", 3f);
            }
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
    /// animDefend stays set for 1.1 seconds, halting chase and attack and blocking the wave-pause
    /// pulse.
    /// </summary>
    IEnumerator annimationDefender()
    {
        animaControl.SetFloat("State1", 2f);
        animDefend = true;
        yield return new WaitForSeconds(1.1f);
        animDefend = false;
    }
    float getDamage(int weapointId)
    {
        switch (weapointId)
        {
            case 0:
                return 0.65f;

            case 1:
                return 0.4f;

            case 2:
                return 4f;
        }

        return 0;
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
        else if (type == 2)
        {
            lives -= 5;
        }
        // The agent stays off until the defend pause ends and Update turns it back on.
        GetComponent<NavMeshAgent>().enabled = false;
        StartCoroutine(annimationDefender());

        if (lives <= 0 && GetComponent<Enemy>().live)
        {
            GetComponent<Enemy>().UpdateEnemyCounts();
        }
    }
    void VolnaEnabled()
    {
       
        // Each pulse takes 0.5 and starts a 1.1 second pause, so two lives last four pulses, about
        // 3.3 seconds.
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
