/*
 * Runs the death sequence for an enemy once the enemy's own script calls UpdateEnemyCounts. That
 * call clears live, lowers the enemy counter on the scene-control object, may spawn a drop, and
 * starts TimerDead. After five one-second ticks, TimerDead spawns a blood effect and sets destroy,
 * so Update sinks the body and then destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
public class Enemy : MonoBehaviour
{
    int secondCount;
    /// <summary>
    /// TimerDead ticks once per second, so 5 gives about five seconds between death and the blood
    /// effect and sinking.
    /// </summary>
    int secondsMax = 5;

    public bool live = true;
    public GameObject scene;
    public GameObject profit;
    /// <summary>
    /// Only TimerDead sets this flag, so until then Update does nothing.
    /// </summary>
    bool destroy;
    public GameObject particleBlood;
    Scene sceneControll;
    void Start()
    {
        scene = GameObject.FindGameObjectWithTag("sceneControl");
        sceneControll = scene.GetComponent<Scene>();
    }

    // Update is called once per frame
    void Update()
    {
        if (destroy)
        {
            // The body sinks at 0.1 units per second toward y = -4.65. The equality check below
            // succeeds because MoveTowards lands exactly on the target once it is within reach.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, -4.65f, transform.position.z), 0.1f * Time.deltaTime);
            if (transform.position == new Vector3(transform.position.x, -4.65f, transform.position.z))
            {
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Callers test live before calling, so this runs once per enemy.
    /// </summary>
    public void UpdateEnemyCounts()
    {
        live = false;

        scene.GetComponent<Scene>().enemiCount -= 1;
        StartCoroutine(TimerDead());
        if (profit != null)
        {
            Instantiate(profit, transform.position, Quaternion.identity);
            Debug.Log("Create Profit");
        }
    }

    IEnumerator TimerDead()
    {

        bool enableCikl = true;
        while (enableCikl)
        {
            yield return new WaitForSeconds(1f);
            secondCount++;
            if (secondCount == secondsMax)
            {
                // Only counts 0, 1 and 2 choose a blood height; any other count spawns no effect,
                // but the body still sinks.
                if (sceneControll.GetSceneCount() == 0)
                {
                    Instantiate(particleBlood, new Vector3(transform.position.x, -2.418f, transform.position.z), Quaternion.identity);
                }
                if (sceneControll.GetSceneCount() == 1)
                {
                    Instantiate(particleBlood, new Vector3(transform.position.x, 0.27f, transform.position.z), Quaternion.identity);
                }
                if (sceneControll.GetSceneCount() == 2)
                {
                    Instantiate(particleBlood, new Vector3(transform.position.x, 2.567f, transform.position.z), Quaternion.identity);
                }
                enableCikl = false;
                destroy = true;
            }
        }
    }



}
