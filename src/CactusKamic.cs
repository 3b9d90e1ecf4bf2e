/*
 * Runs a kamikaze cactus that chases the player and explodes on reaching 0.35 units, or as soon as
 * damage brings its lives to zero. Both paths go through Babah, which spawns the explosion effect,
 * calls UpdateEnemyCounts and destroys the object. After each hit, annimationDefender holds the
 * chase for 1.1 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class CactusKamic : MonoBehaviour
{

    public GameObject target;

    NavMeshAgent agent;

    Animator animaControl;

    bool animDefend;

    /// <summary>
    /// At 0.1 lives, a single weapon 0 or 1 bullet or one wave-pause pulse reaches zero and
    /// triggers Babah.
    /// </summary>
    float lives = 0.1f;

    public GameObject particleBabah;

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
            if (animDefend == false)
            {


                GetComponent<NavMeshAgent>().enabled = true;

                // There is no attack coroutine: arriving within 0.35 explodes at once.
                if (Vector3.Distance(transform.position, target.transform.position) > 0.35f)
                {

                    agent.SetDestination(target.transform.position);
                    animaControl.SetFloat("State1", 1f);
                    animaControl.SetFloat("State", 0f);
                }
                else
                {
                   
                    agent.SetDestination(transform.position);
                    Babah();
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

    IEnumerator annimationDefender()
    {
        animaControl.SetFloat("State1", 2f);
        animDefend = true;
        yield return new WaitForSeconds(1.1f);
        animDefend = false;
    }

    void Babah()
    {
        lives--;
        Instantiate(particleBabah, transform.position, Quaternion.identity);


        // Counts are updated here directly rather than through a lives check, since Unity destroys
        // the object at the end of this frame.
        GetComponent<Enemy>().UpdateEnemyCounts();

        Destroy(gameObject);
    }

    void OnDie()
    {
        Debug.Log("Cactus Die");
        GetComponent<BoxCollider>().enabled = false;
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
                return 0.1f;
        }

        // Ids other than 0 and 1 deal nothing, leaving lives at 0.1.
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
        
        GetComponent<NavMeshAgent>().enabled = false;
        StartCoroutine(annimationDefender());

        // Because death also goes through Babah, a cactus that is shot down still spawns
        // particleBabah.
        if (lives <= 0 && GetComponent<Enemy>().live)
        {
            Babah();
        }
    }

    /// <summary>
    /// Called every living frame: the wave pause and the special attack hurt it as they do the
    /// others.
    /// </summary>
    void VolnaEnabled()
    {
       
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
