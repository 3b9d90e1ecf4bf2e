/*
 * Takes two batteries from the player. On the second it lights the totem, opens a new wave through
 * Scene.StartVolna and counts itself with TotemComplete. Every frame it checks whether Scene
 * reports six completed totems. When it does, each totem once grows its glow particles, turns on
 * its beam and calls EndLevel2, which loads the next scene on the sixth call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Totem : MonoBehaviour
{

    [SerializeField]
    private GameObject[] battery;

    [SerializeField]
    private Light lamp;
    [SerializeField]
    private GameObject lampObject;

    [SerializeField]
    private Material materialGreen;

    [SerializeField]
    private GameObject[] glazzIlumination;

    [SerializeField]
    private ParticleSystem[] glazzIluminationParticle;

    [SerializeField]
    private GameObject particleLuch;

    public int idTotem;


    /// <summary>
    /// Batteries delivered so far, from 0 to 2; Update draws the matching state.
    /// </summary>
    private int batteryCount;
    private Scene scene;
    /// <summary>
    /// Stops startEnd from starting again on later frames once six totems are done.
    /// </summary>
    private bool endStarted;




    // Start is called before the first frame update
    void Start()
    {
        batteryCount = 0;
        particleLuch.SetActive(false);
        battery[0].SetActive(false);
        battery[1].SetActive(false);
        glazzIlumination[0].SetActive(false);
        glazzIlumination[1].SetActive(false);
        // Requires an object tagged sceneControl that carries Scene.
        scene = GameObject.FindGameObjectWithTag("sceneControl").GetComponent<Scene>();


    }

   /// <summary>
   /// Polled every frame; once six totems are done, the ending sequence starts once on this totem.
   /// </summary>
   private void EndScene()
{
        if (scene.GetTotem() == 6 && !endStarted)
        {
            endStarted = true;
            StartCoroutine(startEnd());
        }
}

    // Update is called once per frame
    void Update()
    {
        EndScene();
        // The visual state is reapplied every frame rather than only when it changes.
        if (batteryCount == 1)
        {
            battery[0].SetActive(true);
        }
        if(batteryCount == 2)
        {
            
            battery[1].SetActive(true);
            glazzIlumination[0].SetActive(true);
            glazzIlumination[1].SetActive(true);
            lamp.color = Color.green;
            lampObject.GetComponent<MeshRenderer>().material = materialGreen;
           



        }
    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("Collision " + other.tag);

        if (other.gameObject.tag == "Player") {

            Debug.Log("Collision Player");
            // Because of the &&, getBattery is not called once the totem holds two batteries.
            if (batteryCount < 2 &&
                other.gameObject.GetComponent<PlayerController>().getBattery())
            {
                batteryCount += 1;
                if (batteryCount == 2)
                {
                    // StartVolna runs before TotemComplete, so the wave grows even on the sixth
                    // totem.
                    scene.StartVolna();
                    scene.TotemComplete();
                }
            }   
           
        }
    }

    /// <summary>
    /// Grows the glow from 2.51 to 6.51 in steps of 1.0 at 0.2 second intervals, shows the beam,
    /// then reports to Scene after 5 seconds.
    /// </summary>
    IEnumerator startEnd()
    {
      

        yield return new WaitForSeconds(1.5f);

        SetParticleSize(2.51f);

        yield return new WaitForSeconds(0.2f);

        SetParticleSize(3.51f);

        yield return new WaitForSeconds(0.2f);

        SetParticleSize(4.51f);

        yield return new WaitForSeconds(0.2f);

        SetParticleSize(5.51f);

        yield return new WaitForSeconds(0.2f);

        SetParticleSize(6.51f);

        yield return new WaitForSeconds(0.2f);

        particleLuch.SetActive(true);

        yield return new WaitForSeconds(5f);
        scene.EndLevel2();

       

    }

    private void SetParticleSize(float size)
    {
      
            // MainModule is a struct view whose setters write through to the particle system, so
            // one variable serves both entries; the array needs at least two.
            ParticleSystem.MainModule settings = glazzIluminationParticle[0].main;
            settings.startSize = size;
            settings = glazzIluminationParticle[1].main;
            settings.startSize = size;


      
    }

}
