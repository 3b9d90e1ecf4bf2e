using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu; the Save value is both the "has progress" flag and the level index to continue from.
/// </summary>
public class MenuPanel : MonoBehaviour
{
    [SerializeField] GameObject continiuneButton;

    [SerializeField] Text continiuneText;
    [SerializeField] Text newGame;
    [SerializeField] Text options;
    [SerializeField] Text exit;

    public UIStartLevel1 plash;
    public MenuPlanets menuPlanets;
    [SerializeField] UIControllerMenu controllerUI;

    //language
    private string[] RussianText= new string[] { "Продолжить", "Новая игра", "Опции", "Выход" };
    private string[] EnglishText= new string[] { "Continue", "New Game", "Options", "Exit" };
    private string[] FrenchText= new string[] { "Continuer", "Nouveau jeu", "Options", "Quitter" };
    private string[] GermanyText= new string[] { "Weiter", "Neues Spiel", "Optionen", "Beenden" };


    private int languageSelected;

    // Start is called before the first frame update
    void Start()
    {
        UpdateText();
        // Save 0 means no progress, so Continue stays hidden.
        if (PlayerPrefs.GetInt("Save", 0) == 0)
            continiuneButton.SetActive(false);

    }

    /// <summary>
    /// Polls Language every frame so the labels follow a change made in the options or language
    /// panel.
    /// </summary>
    private void Update()
    {
        // if updating setting language then update text
        if (PlayerPrefs.GetInt("Language", 1) != languageSelected)
        {
            languageSelected = PlayerPrefs.GetInt("Language", 1);
            UpdateText();
        }
    }

    // update text buttons
    private void UpdateText()
    {

        // Recording the language here keeps Update from redrawing again on the next frame.
        languageSelected = PlayerPrefs.GetInt("Language", 1);
        // update button continiuneText
        continiuneText.text = getText(PlayerPrefs.GetInt("Language", 1), 0);
        // update button newGame
        newGame.text = getText(PlayerPrefs.GetInt("Language", 1), 1);
        // update button options
        options.text = getText(PlayerPrefs.GetInt("Language", 1), 2);
        // update button exit
        exit.text = getText(PlayerPrefs.GetInt("Language", 1), 3);
    }

    // start new game
    public void StartNewGame()
    {
        // if there is no save then start level 1
        if (PlayerPrefs.GetInt("Save", 0) == 0)
        {
            // close menu 
            controllerUI.SelectMenu(0,true);
            // start game
            menuPlanets.StartGame();
        }
        else 
        controllerUI.SelectMenu(2,false);
    }

    /// <summary>
    /// Example: with Save 2, idScene is 2 and plash.id is 3, so plash is one ahead of the saved
    /// level.
    /// </summary>
    public void Continiune()
    {
        // close menu 
        controllerUI.SelectMenu(0, true);
        // set current level
        menuPlanets.idScene = PlayerPrefs.GetInt("Save", 0);
        // set plash to current level
        plash.id = PlayerPrefs.GetInt("Save", 0)+1;
        // load save level
        menuPlanets.ContinueGame(PlayerPrefs.GetInt("Save", 0));
    }

    /// <summary>
    /// Writes the same Save key that SetLevelConti and the level markers write.
    /// </summary>
    public void SetCont(int level)
    {
        PlayerPrefs.SetInt("Save",level);
    }

    public void Options()
    {
        // selected panel options
        controllerUI.SelectMenu(3,false);
    }

    public void Exit()
    {
        Application.Quit();
    }

    // geting text based to lanuage
    public string getText(int language, int idText)
    {
        // idText must be 0 to 3; a larger value throws from the array index, and an unknown
        // language returns the fallback text.
        switch (language)
        {
            // Russian 
            case 0:
                return RussianText[idText];
            // Engilish
            case 1:
                return EnglishText[idText];
            // Franch
            case 2:
                return FrenchText[idText];
            // Germany
            case 3:
                return GermanyText[idText];
            default:
                return "[eq";
        }
    }
}
