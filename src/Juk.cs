/*
 * Drives a melee enemy with three lives that chases the object tagged Player with a NavMeshAgent.
 * It stops at 0.75, or 0.9 while PlayerController.Armor is positive, then faces the player and
 * calls SetDamage once per 1.1 s. Bullets and the static flags checked in VolnaEnabled lower
 * lives, and every hit disables the agent and starts a 1.1 s flinch. After death, Update calls
 * OnDie on every frame; this enemy does not move itself, so only Enemy's own timer sinks and
 * destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
public class Juk : MonoBehaviour
{
    public GameObject target;
    NavMeshAgent agent;
    Animator animaControl;
    bool animDefend;
    public bool attack;
    float distanceTarget;
    public float distancePlayer = 0.75f;
    public float distanceArmor = 0.9f;
    PlayerController playerController;
    GameObject scene;
    /// <summary>
    /// With three lives, weapon id 0 needs 9 hits (3.15), id 1 needs about 38 at 0.08, and id 2
    /// kills in one.
    /// </summary>
    float lives = 3f;

   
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
                // Armor extends the stopping distance from 0.75 to 0.9.
                if (PlayerController.Armor > 0f) distanceTarget = distanceArmor;
                else distanceTarget = distancePlayer;
                // The agent is re-enabled every frame because each hit in Damage disables it.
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
                    // The attack flag blocks a second Attack coroutine until the 1.1 s wait ends.
                    if (!attack) StartCoroutine(Attack());
                }
            }
        }
        else
        {
            // OnDie runs on every frame after death; repeating it has no further effect because it
            // only sets the same values again.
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
    IEnumerator annimationDefender()
    {
        animaControl.SetFloat("State1", 2f);
        animDefend = true;
        yield return new WaitForSeconds(1.1f);
        animDefend = false;
    }
    /// <summary>
    /// Sets state 3 and disables collisions and the agent, without moving the body or disabling
    /// this component.
    /// </summary>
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
            case 0: return 0.35f;
            case 1: return 0.08f;
            case 2: return 4f;
            default: return 0f;
        }

    }
    /// <summary>
    /// Type 0 removes 0.5, type 1 removes the bullet's table value and destroys the bullet, and
    /// type 2 removes 5. Each call flinches, and the live check hands over to Enemy only once.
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
        // Because the flinch sets animDefend before its first yield, this drain hits about every
        // 1.1 s, so a full enemy dies on the sixth hit.
        if (!Scene.VolnaEnabled && !animDefend) Damage(0, null);
        if (PlayerController.pizdik) Damage(2, null);
    }
    IEnumerator Attack()
    {
        attack = true;
        // The player is damaged immediately, and the next hit waits for the 1.1 s delay.
        playerController.SetDamage();
        yield return new WaitForSeconds(1.1f);
        attack = false;
    }
}
