using  System.Collections;
using UnityEngine;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
    private ParticleSystem[] systems;

    /// <summary>
    /// Runs on each enable, so every reactivation repeats the one-frame delay for all child
    /// systems.
    /// </summary>
    void OnEnable()
    {
        //Get an array of all shuriken, deactivate it's emission and start the coroutine for the rest
        systems = GetComponentsInChildren<ParticleSystem>();
        // Emission stays off until the coroutine turns it back on, so nothing emits during the
        // enabling frame.
        foreach(var ps in systems)
            ps.enableEmission = false;
        StartCoroutine("WaitFrame");
    }

    IEnumerator WaitFrame ()
    {
        //Wait until next frame and activate the shuriken, this should force the system simulate to be executed from the main thread
        yield return null;
        foreach(var ps in systems)
        {
            ps.enableEmission = true;
            ps.Play();
        }
    }
}
