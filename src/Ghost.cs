/*
 * Drives a melee enemy that uses a NavMeshAgent to chase the object tagged Player. It stops within
 * a reach that grows while PlayerController.Armor is positive, turns to face the player and calls
 * SetDamage once per 1.1 s. Bullets and two static flags checked in VolnaEnabled lower lives, and
 * every hit disables the agent and starts a 1.1 s flinch that pauses chasing. When lives reaches
 * zero, the sibling Enemy component takes over; once Enemy.live is false, Update disables the
 * collider and agent and sinks the body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
public class Ghost : MonoBehaviour
{
    public GameObject target;    
    NavMeshAgent agent;
    Animator animaControl;
    bool animDefend;
    public bool attack;
    float distanceTarget;
    public float distancePlayer = 0.55f;
    public float distanceArmor = 0.88f;
    PlayerController playerController;
    GameObject scene;
    /// <summary>
    /// The ghost starts with two lives. Weapon id 0 removes 0.55 per bullet, so four hits (2.2) are
    /// needed, while id 2 kills with one hit.
    /// </summary>
    float lives = 2f;

   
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
            if (!animDefend)
            {
                // While Armor is positive, the ghost stops at 0.88 instead of the default 0.55, so
                // it attacks from farther away.
                if (PlayerController.Armor > 0f) distanceTarget = distanceArmor;
                else distanceTarget = distancePlayer;
                // The agent is re-enabled every frame because Damage disables it on each hit.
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
                    // Setting the destination to its own position halts the agent while it
                    // attacks.
                    agent.SetDestination(transform.position);
                    animaControl.SetFloat("State1", 4f);
                    animaControl.SetFloat("State", 0f);
                    // The attack flag keeps only one Attack coroutine running, which gives one hit
                    // per 1.1 s.
                    if (!attack) StartCoroutine(Attack());
                }
            }
        }
        else
        {
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<NavMeshAgent>().enabled = false;
            Scene sceneControll = scene.GetComponent<Scene>();
            Vector3 destination = new Vector3(transform.position.x, -2.503f, transform.position.z);
            // Scene count 2 raises the resting height to 2.407; every other count uses -2.503.
            if (sceneControll.GetSceneCount() == 2)
            {
                destination = new Vector3(transform.position.x, 2.407f, transform.position.z);
            } 
            transform.position = Vector3.MoveTowards(transform.position, destination, Time.deltaTime * 0.5f);
            // Disabling this component stops Update, so the body stays at the destination.
            if (transform.position == destination) GetComponent<Ghost>().enabled = false;
            animaControl.SetFloat("State1", 3f);
        }

    }
    
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "bullet")
        {
            Damage(1, collision);
        }
    }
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
            case 0:return 0.55f;
            case 1:return 0.4f;
            case 2: return 4f;
            default:return 0f;
        }

    }
    /// <summary>
    /// Type 0 removes 0.5. Type 1 reads the bullet's weapon id and destroys the bullet, so
    /// collision must be set. Type 2 removes 5, enough to kill from full lives. Any other type
    /// removes nothing but still causes the flinch.
    /// </summary>
    public void Damage(int type, Collision collision)
    {
        if (type == 0) lives -= 0.5f;
        else if (type == 1)
        {
            lives -= getDamage(collision.gameObject.GetComponent<Bullet>().getWeapoint());
            Destroy(collision.gameObject);

        }
        else if (type == 2) lives -= 5f;
        GetComponent<NavMeshAgent>().enabled = false;
        StartCoroutine(annimationDefender());
        if (lives <= 0f && GetComponent<Enemy>().live) GetComponent<Enemy>().UpdateEnemyCounts();
    }
    void VolnaEnabled()
    {
        // With Scene.VolnaEnabled false, a 0.5 hit lands whenever no flinch is running. The flinch
        // sets animDefend before its first yield, so hits come about 1.1 s apart, and a full ghost
        // dies on the fourth hit, near 3.3 s.
        if (!Scene.VolnaEnabled && !animDefend) Damage(0, null);
        // The flinch does not gate this check, so type 2 damage repeats every frame while the flag
        // is set.
        if (PlayerController.pizdik) Damage(2, null);
    }
    IEnumerator Attack()
    {
        attack = true;
        // The player is hit when the coroutine starts, and again only after the 1.1 s wait clears
        // attack.
        playerController.SetDamage();
        yield return new WaitForSeconds(1.1f);
        attack = false;
    }

}
