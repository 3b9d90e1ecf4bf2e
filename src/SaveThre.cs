using UnityEngine;

/// <summary>
/// Loading a scene that holds this marks level 2 as reached.
/// </summary>
public class SaveThre : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("Save", 2);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
