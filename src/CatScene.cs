using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Scripted cat that stands in animation state 4 without moving; the agent is turned off at start.
/// </summary>
public class CatScene : MonoBehaviour
{
    Animator animaControl;
    NavMeshAgent agent;


    // Start is called before the first frame update
    void Start()
    {




        agent = GetComponent<NavMeshAgent>();
        animaControl = GetComponent<Animator>();
        agent.enabled = false;
    }


    void Update()
    {
       
        animaControl.SetFloat("State1", 4f);   


    }
}
