/*
 * Toggle button that keeps the "audio" PlayerPrefs value (1 on, 0 off, default 1) in step with its
 * own sprite and the global listener volume. Start applies the saved value, ClickButton flips it,
 * and both end in AudioStateChange.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioCheck : MonoBehaviour {
    private AudioListener[] audioListeners;
    private bool audioState;

    [SerializeField]
    private Sprite button_on;
    [SerializeField]
    private Sprite button_off;
    // Use this for initialization
    void Start () {
        if (PlayerPrefs.GetInt("audio", 1) == 1)
        {
            gameObject.GetComponent<Image>().sprite = button_on;
            audioState = true;
        }
        else
        {
            gameObject.GetComponent<Image>().sprite = button_off;
            audioState = false;
        }
        AudioStateChange();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// The toggle is decided from the saved PlayerPrefs value, not from audioState, so the button
    /// always flips whatever is currently stored.
    /// </summary>
    public void ClickButton()
    {
        if (PlayerPrefs.GetInt("audio", 1) == 1)
        {
            audioState = false;
            PlayerPrefs.SetInt("audio", 0);
            gameObject.GetComponent<Image>().sprite = button_off;
        }
        else
        {
            audioState = true;
            PlayerPrefs.SetInt("audio", 1);
            gameObject.GetComponent<Image>().sprite = button_on;
        }
        AudioStateChange();
    }

    /// <summary>
    /// AudioListener.volume is static, so this mutes or restores all audio in the scene, not just
    /// this object's.
    /// </summary>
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
