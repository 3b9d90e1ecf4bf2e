/*
 * Runs a ranged bat that flies toward the player until within 2 units, then plays a long cast and
 * launches a BatMagicBoll that homes on the player. While Enemy.live is set, Update picks one of
 * three states each frame: moving, starting a cast, or only turning toward the player while
 * animationAttack or annimationDefender runs. Damage works as in the melee enemies. Once live is
 * cleared, the bat sinks and finally disables itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class BatMagic : MonoBehaviour
{

    public GameObject target;

    NavMeshAgent agent;

    Animator animaControl;

    bool animDefend;

    bool animAttack;

    /// <summary>
    /// Two lives: weapon 0 at 1.35 or weapon 1 at 1.7 kills in two hits, and weapon 2 in one.
    /// </summary>
    float lives = 2;

    public GameObject magicBoll;
    public Transform magicTransform;
    public GameObject particleAttack;



    float distanceTarget;
    public float distancePlayer = 0.55f;
    public float distanceArmor = 0.88f;

    PlayerController playerController;

    public bool attack;


    GameObject scene;


    void Start()
    {

        target = GameObject.FindGameObjectWithTag("Player");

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

            // Both pauses must be over before the bat may move or start another cast.
            if ((animDefend == false) && (animAttack == false))
            {

                GetComponent<NavMeshAgent>().enabled = true;

                // The range here is a fixed 2 units; the armor-based distances play no part.
                if (Vector3.Distance(transform.position, target.transform.position) > 2f)
                {
                    particleAttack.SetActive(false);
                    agent.SetDestination(target.transform.position);
                    animaControl.SetFloat("State1", 1f);
                    animaControl.SetFloat("State", 0f);
                }
                else
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), 4 * Time.deltaTime);
                    agent.SetDestination(transform.position);
                    animaControl.SetFloat("State1", 5f);
                    // animationAttack sets animAttack before its first yield, so the next frame
                    // takes the else branch and no second cast starts.
                    StartCoroutine(animationAttack());

                }
            }
            else
            {
                // During a cast the bat keeps facing the player but does not move.
                if (animAttack == true)
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), 4 * Time.deltaTime);
                }
            }
        }
        else
        {

            GetComponent<CapsuleCollider>().enabled = false;
            GetComponent<NavMeshAgent>().enabled = false;
            Scene sceneControl = scene.GetComponent<Scene>();

            // Sinks toward y -2.503, or toward 2.407 when the scene count is 2, at 0.5 units per
            // second until the component disables itself.
            Vector3 destination = new Vector3(transform.position.x, -2.503f, transform.position.z);

            if (sceneControl.GetSceneCount() == 2)
            {
                destination = new Vector3(transform.position.x, 2.407f, transform.position.z);
            }

            transform.position = Vector3.MoveTowards(transform.position, destination, Time.deltaTime * 0.5f);

            if (transform.position == destination)
            {

                GetComponent<BatMagic>().enabled = false;

            }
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
        // Only Update turns the agent back on, after the defend pause ends.
        GetComponent<NavMeshAgent>().enabled = false;
        StartCoroutine(annimationDefender());

        if (lives <= 0 && GetComponent<Enemy>().live)
        {
            GetComponent<Enemy>().UpdateEnemyCounts();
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
    /// A cast waits 3.65 seconds before the ball appears, then holds 1 more second, about 4.65
    /// seconds per cycle. If the bat died during the wait, nothing is spawned and animAttack clears
    /// at once.
    /// </summary>
    IEnumerator animationAttack()
    {
        animAttack = true;
        yield return new WaitForSeconds(3.65f);
        if(GetComponent<Enemy>().live == true)
        {
            GameObject magic = Instantiate(magicBoll, magicTransform.position, Quaternion.identity);
            // The ball is given the player's transform, so it follows the player rather than a
            // saved position.
            magic.GetComponent<BatMagicBoll>().target = target.transform;
            particleAttack.SetActive(false);

            yield return new WaitForSeconds(1f);
        }
        animAttack = false;
    }

    float getDamage(int weapointId)
    {
        switch (weapointId)
        {
            case 0:
                return 1.35f;

            case 1:
                return 1.7f;
            case 2:
                return 4f;
        }

        return 0;
    }

    void VolnaEnabled()
    {
       
        // With the 1.1 second pause, two lives last four 0.5 pulses.
        if (Scene.VolnaEnabled == false && animDefend == false)
        {
            Damage(0, null); 
        }

        if (PlayerController.pizdik == true)
        {
            Damage(2, null);
        }
    }



}
