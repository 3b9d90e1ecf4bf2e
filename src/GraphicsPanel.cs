using System.Collections;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Lists the last four supported resolutions and applies and stores the chosen one.
/// </summary>
public class GraphicsPanel : MonoBehaviour {

    ArrayList width;
    ArrayList height;

    [SerializeField]
    private Text[] resolution1;

    [SerializeField]
    private Text buttonExit;
    [SerializeField]
    private Text textMenu;

    private int languageSelected = 0;

	[SerializeField]
	private UIControllerMenu controllerUI;

	string[] RussianText = new string[] {"Назад", "Разрешение экрана"};
	string[] EnglishText = new string[] { "Back", "Screen Resolution"};
	string[] FrenchText = new string[] { "Retour", "Résolution d'écran" };
	string[] GermanyText = new string[] { "Zurück", "Bildschirmauflösung" };

	// Use this for initialization
	void Start () {
        languageSelected = PlayerPrefs.GetInt("Language", 1);

        buttonExit.text = getText(PlayerPrefs.GetInt("Language", 1),0);
        textMenu.text = getText(PlayerPrefs.GetInt("Language", 1), 1);

        width = new ArrayList();
        height = new ArrayList();
        Resolution[] res = Screen.resolutions;
        foreach (Resolution r in res)
        {
            width.Add(r.width);
            height.Add(r.height);
        }

        // Fills the four labels from the last four resolutions: with 10 entries, indices 9..6 go
        // to labels 3..0; with fewer than four, the first labels stay as they are.
        for(int i = (width.Count - 1); i > (width.Count - 1) - 4 && i >= 0; i--)
        {
            resolution1[i - (width.Count - 4)].text = width[i] + "x" + height[i];
        }
    }
    /// <summary>
    /// id 0 to 3 maps to the same last-four window used for the labels; a label with no
    /// resolution selects nothing.
    /// </summary>
    public void SelectResolutions(int id)
    {
        if ((width.Count - 4) + id < 0)
        {
            return;
        }
        Screen.SetResolution((int)width[(width.Count - 4) + id], (int)height[(width.Count - 4) + id], true);
        PlayerPrefs.SetInt("width", (int)width[(width.Count - 4) + id]);
        PlayerPrefs.SetInt("height", (int)height[(width.Count - 4) + id]);
        print(width[(width.Count - 4) + id] + " " + height[(width.Count - 4) + id]);
    }

    public void ButtonBack()
    {
		controllerUI.SelectMenu (3, false);
    }

    // Update is called once per frame
    void Update () {
		// Follows a language change made elsewhere while the panel is open.
		if(PlayerPrefs.GetInt("Language", 1)!= languageSelected)
        {
            languageSelected = PlayerPrefs.GetInt("Language", 1);

            buttonExit.text = getText(PlayerPrefs.GetInt("Language", 1), 0);
            textMenu.text = getText(PlayerPrefs.GetInt("Language", 1), 1);

        }
	}

	/// <summary>
	/// idText 0 is the back label, 1 the title; language 0 to 3, default 1 when unset.
	/// </summary>
	public string getText(int language, int idText)
	{
		switch (language)
		{
			case 0:
				return RussianText[idText];
			case 1:
				return EnglishText[idText];
			case 2:
				return FrenchText[idText];
			case 3:
				return GermanyText[idText];
			default:
				return "[eq";
		}
	}
}
