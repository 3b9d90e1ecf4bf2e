/*
 * Shows the level 3 briefing in the chosen language over a series of cameras, with the player, the
 * HUD and the player camera turned off. Each click moves to the next camera. When id reaches 4 it
 * restores the player, the HUD and the player camera, calls Scene.StartGameEnabled and deactivates
 * its own object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHintsLevel3 : MonoBehaviour
{

    public Scene scene;

    public GameObject player;
    public Canvas uiPlayer;

    public GameObject[] camers;
    /// <summary>
    /// Kept off during the briefing and turned back on when it ends.
    /// </summary>
    public GameObject cameraPlayer;

    public int id;

    public Text text;
    public Text textProbel;

    private string[] RussianText = { "Тапни шоб продолжить",
                                    "Разместите заряды и продержитесь до прибытия альянса."  };
    /// <summary>
    /// Index 0 is the continue prompt, and index 1 is the briefing.
    /// </summary>
    private string[] EnglishText = { "Key the SPACE in order to continue",
                                    "Place the charges and hold out until the arrival of the Alliance"};
    private string[] FrenchText = {  "Cliquez sur «ESPACE» pour continue",
                                    "Placez les batteries et survivez jusqu'à l'arrivée de l'alliance."};
    private string[] GermanyText = { "Drücken Space, um fortzusetzen",
                                        "Platziert Sprengladungen und halte sich so lange durch, bis die Allianz eintrifft."};

    // Start is called before the first frame update
    void Start()
    {
        // The briefing text is set once here; clicks change only the camera.
        text.text = getText(PlayerPrefs.GetInt("Language", 1), 1);
        textProbel.text = getText(PlayerPrefs.GetInt("Language", 1), 0);

        player.SetActive(false);
        uiPlayer.enabled = false;
        GetComponent<Canvas>().enabled = true;

        for (int i = 0; i < camers.Length; i++)
        {
            camers[i].SetActive(false);
        }

        camers[0].SetActive(true);
        cameraPlayer.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            id += 1;
            if (id < 4)
            {
                for (int i = 0; i < camers.Length; i++)
                {
                    camers[i].SetActive(false);
                }
                // Each click shows camers[id - 1], so ids 1 to 3 need at least three cameras.
                camers[id - 1].SetActive(true);
            }
            else
            {
                for (int i = 0; i < camers.Length; i++)
                {
                    camers[i].SetActive(false);
                }
                player.SetActive(true);
                uiPlayer.enabled = true;
                // Deactivating the object stops later Update calls, but the lines after this one
                // still run in this call.
                gameObject.SetActive(false);
                scene.StartGameEnabled();
                cameraPlayer.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Codes 0 to 3 select Russian, English, French and German. Any other code returns the fixed
    /// string at the end. idText must be 0 or 1.
    /// </summary>
    public string getText(int language, int idText)
    {
        switch (language)
        {
            case 0:
                {
                    return RussianText[idText];

                }
            case 1:
                {
                    return EnglishText[idText];

                }

            case 2:
                {
                    return FrenchText[idText];

                }
            case 3:
                {
                    return GermanyText[idText];

                }
        }

        return "[eq";
    }
}
