/*
 * Plays a one-off effect: sets the Animator's babah parameter on start and destroys the object
 * 0.35 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class CactusMagic : MonoBehaviour
{
    private void Start()
    {
        GetComponent<Animator>().SetFloat("babah", 1f);
        StartCoroutine(destroy());
    }

    IEnumerator destroy()
    {
        yield return new WaitForSeconds(0.35f);
        Destroy(gameObject);
    }
}
