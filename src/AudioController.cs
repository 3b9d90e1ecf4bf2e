/*
 * Every frame, reads the "audio" PlayerPrefs value (default 1) and sets the global listener volume
 * to 0 or 1. A change saved elsewhere, such as by AudioCheck.ClickButton, therefore takes effect
 * on the next frame.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
    private AudioListener[] audioListeners;
    private bool audioState;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        if(PlayerPrefs.GetInt("audio",1)==1)
        {
            audioState = true;
        }
        else
        {
            audioState = false;
        }
        AudioStateChange();
    }

    void AudioStateChange()
    {
        if (!audioState)
        {          
            AudioListener.volume = 0f;
        }
        else
        {
            AudioListener.volume = 1f;
        }
    }
}
