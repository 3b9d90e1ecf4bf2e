using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Intro cutscene; it runs a timed camera sequence and then loads the first level.
/// </summary>
public class PlayerCatScene : MonoBehaviour
{


    public Animator animatorTarget;

    // teleport effect
    [SerializeField] GameObject teleportEffect;
    // mesh renderer
    [SerializeField] SkinnedMeshRenderer meshRenderer;
    // game object gun
    [SerializeField] GameObject gunObject;
    //game object position gun
    [SerializeField] GameObject posCube;


    public GameObject toplpa;
    public GameObject canvas;

    public GameObject camera0;
    public GameObject camera1;

    public GameObject camera2;

    public GameObject camera3;

    public GameObject camera4;

    public GameObject camera5;

    public GameObject camera6;



    // Start is called before the first frame update
    void Start()
    {
        // Overwrites any Animator assigned in the inspector with the one on this object.
        animatorTarget = gameObject.transform.GetComponent<Animator>();
        // disable mesh renderer
        meshRenderer.enabled = false;
        // disable toplpa
        toplpa.SetActive(false);
        // The coroutine's first wait lets the gun be hidden in the same Start before anything
        // appears.
        StartCoroutine(tele());
        // disable gun
        gunObject.SetActive(false);


    }

    // Update is called once per frame
    void Update()
    {
        // set animation gun
        animatorTarget.SetFloat("State", 0);

        //copy position to gun catana
        gunObject.transform.position = posCube.transform.position;
        // copy invert rotation to gun catana
        gunObject.transform.rotation = new Quaternion(-posCube.transform.rotation.x, -posCube.transform.rotation.y, -posCube.transform.rotation.z, -posCube.transform.rotation.w);


    }


    /// <summary>
    /// Timeline: effect at 0.7 s, character at 1.4 s, camera cuts at 8.9, 11.4, 13.9, 16.4 and 18.9
    /// s, UI at 27.4 s, load at 31.9 s.
    /// </summary>
    IEnumerator tele()
    {
        
        // wait 0,7 sec and play tele 
        yield return new WaitForSeconds(0.7F);
        // The teleport effect plays before the character mesh appears.
        teleportEffect.SetActive(true);
        // wait 0,7 sec and show sprite
        yield return new WaitForSeconds(0.7F);
        meshRenderer.enabled = true;
        gunObject.SetActive(true);

        
        //wait 7,5sec and close camera 1 and show camera 2
        yield return new WaitForSeconds(7.5F);
        camera1.SetActive(false);
        camera2.SetActive(true);

        //wait 2,5sec and close camera 2 and show camera 3
        yield return new WaitForSeconds(2.5F);
        // Camera 3 is turned on before camera 2 is turned off, unlike the other cuts.
        camera3.SetActive(true);
        camera2.SetActive(false); 

        //wait 2,5sec and close camera 3 and show camera 4
        yield return new WaitForSeconds(2.5F);
        camera3.SetActive(false);
        camera4.SetActive(true);

        //wait 2,5sec and close camera 4 and show camera 5
        yield return new WaitForSeconds(2.5F);
        camera4.SetActive(false);
        camera5.SetActive(true);
        // toplpa, hidden in Start, comes back together with camera 5.
        toplpa.SetActive(true);

        //wait 2,5sec and close camera 5 and show camera 6
        yield return new WaitForSeconds(2.5F);
        camera5.SetActive(false);
        camera6.SetActive(true);

        //wait 8,5sec and close camera 6 and show UI
        yield return new WaitForSeconds(8.5F);
        camera6.SetActive(false);
        canvas.SetActive(true);

        yield return new WaitForSeconds(4.5F);
        // The scene name must match a scene included in the build, or the load fails.
        SceneManager.LoadScene("Demo Scene 1");

        
    }


}
