/*
 * Controls a ranged enemy. While its Enemy component reports it alive, it chases the player on the
 * navigation mesh. Within 3 units it stops and fires three volleys of bolts, then waits 3 s before
 * attacking again. Damage from bullets, from Scene.VolnaEnabled being false or from
 * PlayerController.pizdik lowers its lives and pauses movement for a 1.1 s defend animation. Once
 * dead, it sinks to a fixed height and then turns this component off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Krokodil : MonoBehaviour
{
    public GameObject target;
    private NavMeshAgent agent;
    [SerializeField] private Animator animaControl;
    private bool animDefend;
    [SerializeField] bool animAttack;
    public GameObject magicBoll;
    public Transform[] magicTransform;
    public GameObject particleAttack;
    /// <summary>
    /// Two lives. With weapon 0 (1.35 per hit), the second hit brings it to -0.7; weapon 2 (4 per
    /// hit) kills in one hit.
    /// </summary>
    private float lives = 2f;
    private float distanceTarget;
    public float distancePlayer = 0.55f;
    public float distanceArmor = 0.88f;
    private PlayerController playerController;
    public bool attack;
    private GameObject scene;
    /// <summary>
    /// True during the 3 s pause after a volley, when the enemy only turns to face the player.
    /// </summary>
    private bool dellay;
    // Use this for initialization
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        agent = GetComponent<NavMeshAgent>();
        scene = GameObject.FindGameObjectWithTag("sceneControl");

        agent.enabled = false;
        agent.enabled = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (GetComponent<Enemy>().live)
        {
            VolnaEnabled();
            if (!animDefend && !animAttack)
            {
                // Re-enabled each frame because Damage turns the agent off.
                agent.enabled = true;
                if (Vector3.Distance(transform.position, target.transform.position) > 3f)
                {
                    particleAttack.SetActive(false);
                    agent.SetDestination(target.transform.position);
                    animaControl.SetFloat("State1", 1);
                    animaControl.SetFloat("State", 0);
                }
                else
                {
                    if (!dellay)
                    {
                        agent.SetDestination(transform.position);
                        animaControl.SetFloat("State1", 0);
                        StartCoroutine(animationAttack());
                    }
                    else
                    {
                        transform.rotation = Quaternion.Slerp(transform.rotation,
                                Quaternion.LookRotation(target.transform.position - transform.position),
                                4f * Time.deltaTime);
                    }
                    
                }
                
            }
            else
            if (animAttack)
            {

            }
        }
        else
        {
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<NavMeshAgent>().enabled = false;
            Scene sceneS = scene.GetComponent<Scene>();
            // Sinks at 0.5 units per second to y -2.503, or to 2.407 when the scene count is 2,
            // then disables this script so the sinking stops.
            Vector3 destination = new Vector3(transform.position.x, -2.503f, transform.position.z);

            if (sceneS.GetSceneCount() == 2)
            {
                destination = new Vector3(transform.position.x, 2.407f, transform.position.z);
            }

            transform.position = Vector3.MoveTowards(transform.position, destination, Time.deltaTime *0.5f);
            if(transform.position == destination) { GetComponent<Krokodil>().enabled = false; }
            animaControl.SetFloat("State1", 3);
        }
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "bullet")
        {
            Damage(1, collision);
        }
    }

    public void Damage(int type, Collision collision)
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
        // Every damage type, even a zero-damage bullet from an unknown weapon id, stops the agent
        // and restarts the 1.1 s defend animation.
        GetComponent<NavMeshAgent>().enabled = false;
        StartCoroutine(annimationDefender());

        // UpdateEnemyCounts is called only while Enemy still reports the enemy alive.
        if (lives <= 0 && GetComponent<Enemy>().live == true)
        {
            particleAttack.SetActive(false);
            GetComponent<Enemy>().UpdateEnemyCounts();
        }
    }

    IEnumerator annimationDefender()
    {
        animaControl.SetFloat("State1", 2);
        animDefend = true;
        yield return new WaitForSeconds(1.1f);
        animDefend = false;
    }

    IEnumerator animationAttack()
    {
        particleAttack.SetActive(true);
        animAttack = true;
        // The player's position is captured once, so all six bolts fly toward where the player
        // stood when the attack began.
        Vector3 targetPosition = target.transform.position;
        yield return new WaitForSeconds(0.2f);
        // If the enemy died during the 0.2 s wind-up, no bolts are fired and no cooldown starts,
        // but animAttack still clears.
        if (GetComponent<Enemy>().live)
        {
            // Each volley spawns one bolt at each of the first two magicTransform points; three
            // volleys 0.25 s apart make six bolts.
            GameObject magic = Instantiate(magicBoll, magicTransform[0].position, Quaternion.identity);
            magic.GetComponent<KrokodilBullet>().target = targetPosition;
            magic = Instantiate(magicBoll, magicTransform[1].position, Quaternion.identity);
            magic.GetComponent<KrokodilBullet>().target = targetPosition;

            yield return new WaitForSeconds(0.25f);
            magic = Instantiate(magicBoll, magicTransform[0].position, Quaternion.identity);
            magic.GetComponent<KrokodilBullet>().target = targetPosition;
            magic = Instantiate(magicBoll, magicTransform[1].position, Quaternion.identity);
            magic.GetComponent<KrokodilBullet>().target = targetPosition;

            yield return new WaitForSeconds(0.25f);
            magic = Instantiate(magicBoll, magicTransform[0].position, Quaternion.identity);
            magic.GetComponent<KrokodilBullet>().target = targetPosition;
            magic = Instantiate(magicBoll, magicTransform[1].position, Quaternion.identity);
            magic.GetComponent<KrokodilBullet>().target = targetPosition;

            particleAttack.SetActive(false);
            StartCoroutine(Dellay());
        }
        animAttack = false;
    }

    /// <summary>
    /// Weapon ids 0, 1 and 2 deal 1.35, 1.7 and 4 damage; any other id deals nothing.
    /// </summary>
    float getDamage(int weapointId)
    {

        switch (weapointId)
        {
            case 0:
                return 1.35f;
            case 1:
                return 1.7f;
            case 2:
                return 4;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Called on each live frame. While Scene.VolnaEnabled is false, a 0.5 hit lands each time the
    /// 1.1 s defend ends, so hits at 0, 1.1, 2.2 and 3.3 s use up the two lives.
    /// </summary>
    void VolnaEnabled()
    {
        if (Scene.VolnaEnabled == false && animDefend == false)
        {
            Damage(0, null);
        }
        // pizdik being true costs 5 lives per frame, which is more than the two the enemy has, so
        // one frame kills it.
        if (PlayerController.pizdik == true)
        {
            Damage(2, null);
        }
    }

    IEnumerator Dellay()
    {
        dellay = true;
        yield return new WaitForSeconds(3f);
        dellay = false;
    }
  
}
