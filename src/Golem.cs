/*
 * Drives a melee enemy that chases the object tagged Player with a NavMeshAgent. It stops at 0.8,
 * or 0.97 while PlayerController.Armor is positive, then turns toward the player and calls
 * SetDamage once per 1.1 s. Bullets and the static flags checked in VolnaEnabled lower lives, and
 * every hit disables the agent and starts a 1.1 s flinch. Once lives reaches zero, the sibling
 * Enemy component marks the golem dead; Update then turns off its collider, agent and
 * particleControll, and lowers the body to a scene-dependent height.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
public class Golem : MonoBehaviour
{
    public GameObject target;
    NavMeshAgent agent;
    Animator animaControl;
    bool animDefend;
    public GameObject particleControll;
    float distanceTarget;
    public float distancePlayer = 0.8f;
    public float distanceArmor = 0.97f;
    PlayerController playerController;
    public bool attack;
    GameObject scene;
    /// <summary>
    /// The golem starts with two lives, and bullets barely hurt it: weapon id 0 needs 10 hits at
    /// 0.2, id 1 needs about 14 at 0.15, and id 2 kills in one.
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
                // The reach is larger than the ghost's, so the golem attacks from slightly farther
                // away.
                if (PlayerController.Armor > 0f) distanceTarget = distanceArmor;
                else distanceTarget = distancePlayer;
                // The agent is re-enabled every frame because each hit in Damage switches it off.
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
                    // Setting the destination to its own position halts the agent while the golem
                    // swings.
                    agent.SetDestination(transform.position);
                    animaControl.SetFloat("State1", 4f);
                    animaControl.SetFloat("State", 0f);
                    // The attack flag stays set for 1.1 s, so at most one Attack coroutine runs at
                    // a time.
                    if (!attack) StartCoroutine(Attack());
                }
            }
        }
        else
        {
            GetComponent<CapsuleCollider>().enabled = false;
            GetComponent<NavMeshAgent>().enabled = false;
            Scene sceneControll = scene.GetComponent<Scene>();
            Vector3 destination = new Vector3(transform.position.x, -2.503f, transform.position.z);
        // Scene count 2 uses the higher resting height 2.407; every other count uses -2.503.
        if (sceneControll.GetSceneCount() == 2)
        {
            destination = new Vector3(transform.position.x, 2.407f, transform.position.z);
        }
            transform.position = Vector3.MoveTowards(transform.position, destination, Time.deltaTime * 0.5f);
            // Disabling this component stops Update once the body reaches its resting height.
            if (transform.position == destination) GetComponent<Golem>().enabled = false; 
            animaControl.SetFloat("State1", 3f);
            // particleControll is hidden on every frame after death until the component disables
            // itself.
            particleControll.SetActive(false);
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
            case 0: return 0.2f;
            case 1: return 0.15f;
            case 2: return 4f;
            default: return 0f;
        }
    }
    /// <summary>
    /// Type 0 removes 0.5, type 1 removes the bullet's table value and destroys the bullet, and
    /// type 2 removes 5. Every call then starts the flinch and, on reaching zero, hands over to
    /// Enemy once.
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
        // The flinch sets animDefend before yielding, so the 0.5 drain repeats about every 1.1 s.
        // A full golem dies on the fourth such hit.
        if (!Scene.VolnaEnabled && !animDefend) Damage(0, null);
        // Type 2 ignores the flinch, so one frame with the flag set is enough to kill.
        if (PlayerController.pizdik) Damage(2, null);
    }
    IEnumerator Attack()
    {
        attack = true;
        // The player is hit as soon as the coroutine starts; the next hit must wait for the 1.1 s
        // delay.
        playerController.SetDamage();
        yield return new WaitForSeconds(1.1f);
        attack = false;
    }
}
