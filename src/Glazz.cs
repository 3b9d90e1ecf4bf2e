/*
 * Drives a ranged enemy that chases the player with a NavMeshAgent until it is within 2 units. It
 * then stops, faces the player and runs animationAttack: a charge effect for 1.65 s, a locked aim
 * and larger particles for 0.35 s, then a release effect for 0.5 s. A flinch or an attack in
 * progress blocks movement. Damage follows the same type scheme as the other enemies but uses its
 * own weapon table. After death, the body sinks to -2.503 and the component disables itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
public class Glazz : MonoBehaviour
{
    public GameObject target;    
    NavMeshAgent agent;
    Animator animaControl;
    bool animDefend;
    bool animAttack;
    public bool attack;
    public GameObject particleAttack;
    public GameObject particleAttack2;
    float distanceTarget;
    /// <summary>
    /// This flag is cleared for the last 0.35 s of the charge and during the release, so the aim
    /// stays fixed on the direction it had.
    /// </summary>
    bool rotationToEnemy = true;
    public float distancePlayer = 0.55f;
    public float distanceArmor = 0.88f;
    PlayerController playerController;
    float lives = 2f;

    
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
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
            // Movement is blocked while either a flinch or an attack is running; during an attack,
            // Update may only turn the enemy.
            if (!animDefend && !animAttack) 
            {
                GetComponent<NavMeshAgent>().enabled = true;
                 // The range is a fixed 2 units, and armor has no effect on it here.
                 if (Vector3.Distance(transform.position, target.transform.position) > 2f)
                 {
                    // The charge effect is hidden while approaching in case an attack left it
                    // visible.
                    particleAttack.SetActive(false);
                     agent.SetDestination(target.transform.position);             
                 }
                 else 
                 {
                     transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), 4 * Time.deltaTime);
                     agent.SetDestination(transform.position);
                    // animationAttack sets animAttack before its first yield, so the next frame
                    // does not start a second attack.
                    StartCoroutine(animationAttack());
                 }
            }
            else if (animAttack && rotationToEnemy)
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), 4 * Time.deltaTime);
            }
        }
        else
        {
            GetComponent<CapsuleCollider>().enabled = false;
            GetComponent<NavMeshAgent>().enabled = false;
            // The resting height is -2.503 whatever the scene count is.
            Vector3 destination = new Vector3(transform.position.x, -2.503f, transform.position.z);
            transform.position = Vector3.MoveTowards(transform.position, destination, Time.deltaTime * 0.5f);
            if (transform.position == destination) GetComponent<Glazz>().enabled = false;
        }
    }
   
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "bullet")
        {
            Damage(1, collision);
        }
    }
    public void Damage(int type, Collision collision)
    {
        if (type == 0) lives -= 0.5f;
        else if (type == 1)
        {
            lives -= getDamage(collision.gameObject.GetComponent<Bullet>().getWeapoint());
            Destroy(collision.gameObject);

        }
        else if (type == 2) lives -= 5f;
        // The agent stays off until Update re-enables it after the flinch ends.
        GetComponent<NavMeshAgent>().enabled = false;
        StartCoroutine(annimationDefender());
        if (lives <= 0f && GetComponent<Enemy>().live) GetComponent<Enemy>().UpdateEnemyCounts();
    }
    /// <summary>
    /// The flinch changes no animator state here; it only blocks movement and Damage(0) for 1.1 s.
    /// </summary>
    IEnumerator annimationDefender()
    {
        animDefend = true;
        yield return new WaitForSeconds(1.1f);
        animDefend = false;
    }
    IEnumerator animationAttack()
    {
        animAttack = true;
        particleAttack.SetActive(true);
        yield return new WaitForSeconds(1.65f);
        rotationToEnemy = false;
        // MainModule writes through to the particle system, so setting startSizeMultiplier
        // enlarges the live effect to 1.62 for the final part of the charge.
        ParticleSystem.MainModule main = particleAttack.GetComponent<ParticleSystem>().main;
        main.startSizeMultiplier = 1.62f;
        yield return new WaitForSeconds(0.35f);
        // If the enemy died mid-charge the release is skipped and the charge effect is hidden, but
        // animAttack is still cleared.
        if (GetComponent<Enemy>().live)
        {
            // The release effect replaces the charge effect for 0.5 s, after which the aim unlocks
            // and the size returns to 0.62.
            particleAttack2.SetActive(true);
            particleAttack.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            particleAttack2.SetActive(false);
            rotationToEnemy = true;
            main.startSizeMultiplier = 0.62f;
        }
        else
        {
            particleAttack.SetActive(false);
        }
        animAttack = false;
    }
    float getDamage(int weapointId)
    {
        switch (weapointId)
        {
            // Bullets hurt this enemy more than the melee enemies: ids 0 and 1 each kill in two
            // hits (2.7 or 3.4 against 2 lives), and id 2 kills in one.
            case 0: return 1.35f;
            case 1: return 1.7f;
            case 2: return 4f;
            default: return 0f;
        }

    }
    void VolnaEnabled()
    {
        // While the flinch is off, each frame with Scene.VolnaEnabled false costs 0.5. Each frame
        // the flag is set costs 5, which is enough to kill at once.
        if (!Scene.VolnaEnabled && !animDefend) Damage(0, null);
        if (PlayerController.pizdik) Damage(2, null);
    }
}
