/*
 * Removes a particle effect once it and its child systems have finished, either by deactivating it
 * or by destroying it.
 */
using System.Collections;
using UnityEngine;

[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;

    void OnEnable()
    {
        // Starting in OnEnable means a pooled object that is only deactivated gets checked again
        // each time it is re-enabled.
        StartCoroutine("CheckIfAlive");
    }
	
    IEnumerator CheckIfAlive ()
    {
        ParticleSystem ps = GetComponent<ParticleSystem>();
		
        while(ps != null)
        {
            yield return new WaitForSeconds(0.5f);
            // IsAlive(true) also counts child systems, so the whole effect must be finished.
            if(!ps.IsAlive(true))
            {
                if(OnlyDeactivate)
                {
                    this.gameObject.SetActive(false);
                }
                else
                    GameObject.Destroy(this.gameObject);
                
                break;
            }
        }
    }
}
