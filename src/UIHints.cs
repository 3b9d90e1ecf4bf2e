/*
 * Runs the intro tutorial. It hides the player and the HUD, shows a hint in the chosen language
 * and one overview camera, and steps both forward on each click. When id reaches 4 it brings back
 * the player and HUD and calls Scene.StartGameEnabled so enemies begin spawning. It also hides its
 * own canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHints : MonoBehaviour
{

    public Scene scene;

    public GameObject player;
    public Canvas uiPlayer;

    /// <summary>
    /// Overview cameras, one of which is active at a time.
    /// </summary>
    public GameObject[] camers;

    /// <summary>
    /// Index of the hint shown. Start uses the inspector value, and each click adds one.
    /// </summary>
    public int id;

    public Text text;
    public Text textProbel;

    /// <summary>
    /// Index 0 is the continue prompt, and 1 to 3 are the hints the clicks step through.
    /// </summary>
    private string[] RussianText = {"Нажмите, чтобы продолжить", "Генератор защитного поля Xamo-95 вышел из строя, по этому он потребляет много энергии.",
                                    "Для обеспечения работы генератора необходимо доставить к нему 3 аккумулятора." ,
                                    "Для ремонта генератора необходимо собирать ремонтные комплекты. Ремонтировать генератор возможно только во время его работы." };
    private string[] EnglishText = {"Tap to continue", "The generator of the protective field Xamo-95 was put out of action, therefore it consumes a lot of energy." ,
                                    "It is necessary to deliver 3 batteries for ensuring the operation of the generator." ,
                                    "It is necessary to collect repaired kits for generator`s repairing. Repair the generator is possible only during its operation."};
    private string[] FrenchText = {"Appuyez pour continuer", "Le générateur du champ de force Xamo-95 est tombé en panne, donc il consomme beaucoup d'énergie." ,
                                    "Pour reprendre le générateur, il est nécessaire de lui livrer 3 batteries." ,
                                    "Pour réparer le générateur, il est nécessaire de collecter les kits de réparation. La réparation du générateur est possible seulement pendant le fonctionnement."};
    private string[] GermanyText = {"Tippen Sie, um fortzufahren", "Der Generator des Schutzfelds Xamo-95 ist außer Betrieb, deshalb verbraucht er viel Energie.",
                                    "Um den Betrieb des Generators wiederherzustellen, muss man 3 Batterien finden." ,
                                    "Um den Generator zu reparieren, muss man Reparatursätze zu sammeln. Reparatur des Generators ist möglich nur während seines Betriebs."};

    // Start is called before the first frame update
    void Start()
    {
        text.text = getText(PlayerPrefs.GetInt("Language", 1), id);
        textProbel.text = getText(PlayerPrefs.GetInt("Language", 1),0);

        // The player stays inactive while the tutorial plays.
        player.SetActive(false);
        uiPlayer.enabled = false;
        GetComponent<Canvas>().enabled = true;

        // All cameras are switched off and then the first is switched on, so exactly one is
        // active.
        for (int i = 0; i < camers.Length; i++)
        {
            camers[i].SetActive(false);
        }

        camers[0].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Example with id starting at 1: the first click gives id 2 with camers[1], the next
            // gives 3 with camers[2], and the third reaches 4 and starts the game.
            id += 1;
            if (id < 4)
            {
                text.text = getText(PlayerPrefs.GetInt("Language", 1), id);
                for (int i=0; i<camers.Length; i++)
                {
                    camers[i].SetActive(false);
                }
                camers[id-1].SetActive(true);
            }
            else
            {
                for (int i = 0; i < camers.Length; i++)
                {
                    camers[i].SetActive(false);
                }
                player.SetActive(true);
                uiPlayer.enabled = true;
                // Clears Scene's startGame, so EnemysControls begins running on the next frame.
                scene.StartGameEnabled();
                GetComponent<Canvas>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Codes 0 to 3 select the four languages, and any other code returns the fixed string at the
    /// end. idText must be 0 to 3.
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
