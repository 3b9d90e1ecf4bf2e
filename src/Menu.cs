/*
 * Main menu that shows the cursor and starts level loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Menu : MonoBehaviour {

   public GameObject canvasLevel1;
   
	// Use this for initialization
	void Start () {
        Cursor.visible = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void LoadGame ()
    {
        canvasLevel1.SetActive(true);
        // The level 1 canvas stays visible for five seconds before CatScene loads.
        StartCoroutine(dellayLevel1());
      
    }
    /// <summary>
    /// Loads the scene named Example right away.
    /// </summary>
    public void LoadLevel3()
    {
     Application.LoadLevel("Example");  
     
    }

    IEnumerator dellayLevel1()
    {
        yield return new WaitForSeconds(5);
        SceneManager.LoadScene("CatScene");
    }
}
