/*
 * Moves this object's navigation agent toward an object tagged Battery, and destroys this object
 * once no such object is found.
 */
using UnityEngine.AI;
using UnityEngine;

public class Finder : MonoBehaviour
{
    private NavMeshAgent agent;
	
    private GameObject targetObject;
	
	void Start()
    {
		agent=GetComponent<NavMeshAgent>();
        agent.enabled = false;
        agent.enabled = true;
        targetObject = GameObject.FindGameObjectWithTag("Battery");
        if(targetObject != null)
        agent.SetDestination(targetObject.transform.position);
        else
        {
            Destroy(gameObject);
        }
    }
	
	void Update()
    {
        // The search repeats every frame, so the destination follows a moving battery or switches
        // to another one.
        targetObject = GameObject.FindGameObjectWithTag("Battery");
        if(targetObject != null)
        agent.SetDestination(targetObject.transform.position);
        else
        {
            Destroy(gameObject);
        }
	}
}
