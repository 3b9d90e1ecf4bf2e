/*
 * Moves a magic ball toward its target at 3 units per second, then lands it on a ground point
 * under the target, plays the burst and destroys it. The ball also bursts on touching the player,
 * calling SetDamage once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class BatMagicBoll : MonoBehaviour
{

    public Transform target;

    public Vector3 targetPosition;

    private bool findTarget;

    void Update()
    {
        if (target != null)
        {
            // Homing lasts until the ball is within 1.3 of the target. findTarget then keeps it in
            // landing mode even if the player moves away.
            if ((Vector3.Distance(target.transform.position, transform.position) > 1.3f) && (findTarget == false))
            {
                transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime * 3f);

            }
            else
            {
                findTarget = true;
                // A targetPosition with x and y both zero counts as not yet chosen. The landing
                // point is therefore fixed once, at the target's x and z with y -2.084.
                if (targetPosition.x == 0 && targetPosition.y == 0)
                {


                    targetPosition = new Vector3(target.transform.position.x, -2.084f, target.transform.position.z);
                }
                transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * 3f);

                // Only x and z are compared, so reaching the landing point does not depend on
                // height.
                if (transform.position.x == targetPosition.x)
                {
                    if (transform.position.z == targetPosition.z)
                    {
                        GetComponent<Animator>().SetFloat("babah", 1f);
                        StartCoroutine(deleteBall());
                    }
                }
            }

        }
    }
    IEnumerator deleteBall()
    {
        yield return new WaitForSeconds(0.7f);
        Destroy(gameObject);
       
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            other.gameObject.GetComponent<PlayerController>().SetDamage();
            // Clearing target makes Update skip everything, so the ball stays where it is for the
            // 0.7 second destroy delay.
            target = null;
            GetComponent<Animator>().SetFloat("babah", 1f);
            StartCoroutine(deleteBall());
        }
    }
}
