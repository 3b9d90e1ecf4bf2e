/*
 * Sends its NavMeshAgent toward target every frame with State1 held at 1. Start never sets target,
 * so it must be assigned on the component.
 */
using UnityEngine;
using UnityEngine.AI;

public class CatSceneBeg : MonoBehaviour
{
    public GameObject target;
    NavMeshAgent agent;
    Animator animaControl;


    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        animaControl = GetComponent<Animator>();
        
    }


    void Update()
    {
        agent.SetDestination(target.transform.position);
        animaControl.SetFloat("State1", 1f);

    }
}
