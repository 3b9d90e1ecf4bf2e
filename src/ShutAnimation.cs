/*
 * Animator state callbacks for the state this behaviour is attached to; enter, update and exit are
 * all empty, so it does nothing at runtime.
 */
using UnityEngine;

public class ShutAnimation : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}
