using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Credits scene: returns to the menu after a fixed delay.
/// </summary>
public class Titri : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(theend());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator theend()
    {
        // 180 seconds of scaled time; a timeScale of 0 would hold the credits indefinitely.
        yield return new WaitForSeconds(180f);
        SceneManager.LoadScene("SceneMenu1");
    }
}
