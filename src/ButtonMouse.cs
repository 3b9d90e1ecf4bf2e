using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Swaps the button sprite on pointer enter and exit; OnMouse and OffMouse are meant for UI events.
/// </summary>
public class ButtonMouse : MonoBehaviour {

    public Sprite imageButtonOn;
    public Sprite imageButtonOff;
    Image selfImage;
	// Use this for initialization
	void Start () {
        selfImage = GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnMouse()
    {
        selfImage.sprite = imageButtonOn;
    }

    public void OffMouse()
    {
        selfImage.sprite = imageButtonOff;
    }
}
