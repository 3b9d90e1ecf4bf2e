/*
 * Drives a boss version of the golem with 100 lives whose health is pushed to UIControl every
 * frame. Its chase and attack match the golem's, but hits only pause the agent until the next
 * Update and start no flinch. The boss also takes just 0.5 from the static flag that deals 5 to
 * the other enemies. Start must find the scene-control object, which needs both UIControl and
 * Scene components. After death, the health display is told false and the body sinks to a
 * scene-dependent height.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
public class Golem_boss : MonoBehaviour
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
    UIControl controlUI;
    /// <summary>
    /// With 100 lives, weapon id 2 needs 100 hits at 1 each, and id 0 needs 200 hits at 0.5.
    /// </summary>
    float lives = 100f;


    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        // Both references come from the same tagged object, which needs a UIControl and a Scene
        // component.
        controlUI = GameObject.FindGameObjectWithTag("sceneControl").GetComponent<UIControl>();
        scene = GameObject.FindGameObjectWithTag("sceneControl");
        playerController = target.GetComponent<PlayerController>();
        agent = GetComponent<NavMeshAgent>();
        animaControl = GetComponent<Animator>();
    }

   
    void Update()
    {
        if (GetComponent<Enemy>().live)
        {
            // The (int) cast truncates toward zero, so for example 99.7 lives is shown as 99.
            controlUI.SetHealphBoss((int)lives, true);
            VolnaEnabled();
            if (!animDefend)
            {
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
                    agent.SetDestination(transform.position);
                    animaControl.SetFloat("State1", 4f);
                    animaControl.SetFloat("State", 0f);
                    // The attack flag allows one hit per 1.1 s.
                    if (!attack) StartCoroutine(Attack());
                }
            }
        }
        else
        {
            // After death, the same call is made every frame with false as the second argument.
            controlUI.SetHealphBoss((int)lives, false);
            GetComponent<CapsuleCollider>().enabled = false;
            GetComponent<NavMeshAgent>().enabled = false;
            Scene sceneControll = scene.GetComponent<Scene>();
            Vector3 destination = new Vector3(transform.position.x, -2.503f, transform.position.z);
            // Scene count 2 rests the body at 2.407; every other count uses -2.503.
            if (sceneControll.GetSceneCount() == 2)
            {
                destination = new Vector3(transform.position.x, 2.407f, transform.position.z);
            }
            transform.position = Vector3.MoveTowards(transform.position, destination, Time.deltaTime * 0.5f);
            // Disabling this component stops Update, so the false health update also stops at this
            // point.
            if (transform.position == destination) GetComponent<Golem_boss>().enabled = false;
            animaControl.SetFloat("State1", 3f);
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
            case 0: return 0.5f;
            case 1: return 0.3f;
            case 2: return 1f;
            default: return 0f;
        }
    }
    /// <summary>
    /// The boss has no flinch, so a hit only disables the agent until the next Update turns it back
    /// on and the chase resumes. Types 0 and 2 both remove 0.5.
    /// </summary>
    public void Damage(int type, Collision collision)
    {
        if (type == 0) lives -= 0.5f;
        else if (type == 1)
        {
            lives -= getDamage(collision.gameObject.GetComponent<Bullet>().getWeapoint());
            Destroy(collision.gameObject);

        }
        else if (type == 2) lives -= 0.5f;
        GetComponent<NavMeshAgent>().enabled = false;
        // The live check makes the hand-over to Enemy happen once, even if lives drops further.
        if (lives <= 0f && GetComponent<Enemy>().live) GetComponent<Enemy>().UpdateEnemyCounts();
    }
    void VolnaEnabled()
    {
        if (!Scene.VolnaEnabled && !animDefend) Damage(0, null);
        // The flag costs the boss 0.5 per frame rather than 5.
        if (PlayerController.pizdik) Damage(2, null);
    }
    IEnumerator Attack()
    {
        attack = true;
        playerController.SetDamage();
        yield return new WaitForSeconds(1.1f);
        attack = false;
    }
}
