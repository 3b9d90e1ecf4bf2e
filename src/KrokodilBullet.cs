/*
 * Flies to a fixed world point rather than a transform, so the shot does not follow the player
 * after launch. It is destroyed a hundredth of a second after reaching its resting point, or after
 * touching the player, where it calls SetDamage once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

/// <summary>
/// Krokodil's shot, flying to a fixed point at speed 7, then easing to 0.7 above it at speed 3.
/// </summary>
public class KrokodilBullet : MonoBehaviour
{

    public Vector3 target;

    public Vector3 targetPosition;

    private bool findTarget;

    void Update()
    {
       
            // Speed 7 applies until the shot is within 1.3 of target; findTarget then locks it
            // into the slower final stage.
            if ((Vector3.Distance(target, transform.position) > 1.3f) && (findTarget == false))
            {
                transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * 7f);

            }
            else
            {
                findTarget = true;
                // A targetPosition with x and y both zero counts as not yet chosen, so the resting
                // point is computed only once.
                if (targetPosition.x == 0 && targetPosition.y == 0)
                {


                    targetPosition = new Vector3(target.x, target.y  + 0.7f, target.z);
                }
                transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * 3f);

                // Only x and z are compared, so reaching the resting point does not depend on
                // height.
                if (transform.position.x == targetPosition.x)
                {
                    if (transform.position.z == targetPosition.z)
                    {
                        
                        StartCoroutine(deleteBall());
                    }
                }
            }

        
    }
    IEnumerator deleteBall()
    {
        yield return new WaitForSeconds(0.01f);
        Destroy(gameObject);
       
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            other.gameObject.GetComponent<PlayerController>().SetDamage();
           
            StartCoroutine(deleteBall());
        }
    }
}
