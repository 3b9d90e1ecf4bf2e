using UnityEngine;

/// <summary>
/// Loading a scene that holds this marks level 1 as reached.
/// </summary>
public class SaveTwoto : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("Save", 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
