/*
 * Drives the pause and game-over menu: Start fills three button labels from the saved "Language"
 * preference, GameOver swaps the continue button for the game-over panel, and the buttons resume,
 * reload the active scene or quit. The labels set in Start are not refreshed if the language
 * changes later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuPause : MonoBehaviour
{
    [SerializeField] Text buttonConti;
    [SerializeField] Text buttonRestart;
    [SerializeField] Text buttonExit;
    [SerializeField] Text gameovertext;
    [SerializeField] GameObject gameOverObject;
    [SerializeField] GameObject continiButtonObject;
    [SerializeField] Scene scene;

    //language
    private string[] RussianText= new string[] { "Продолжить", "Начать заново", "Выход", "Игра окончена" };
    /// <summary>
    /// In every language array the indices are 0 continue, 1 restart, 2 exit and 3 game-over title.
    /// </summary>
    private string[] EnglishText= new string[] { "Continue", "Start again", "Exit", "Game over" };
    private string[] FrenchText= new string[] { "Continuer", "Recommencer", "Quitter", "Le jeu est terminé" };
    private string[] GermanyText= new string[] { "Weiter", "Neu starten", "Beenden", "Spiel ist aus" };

    // Start is called before the first frame update
    void Start()
    {
        continiButtonObject.SetActive(true);
        gameOverObject.SetActive(false);
        buttonConti.text = getText(PlayerPrefs.GetInt("Language", 1), 0);
        buttonRestart.text = getText(PlayerPrefs.GetInt("Language", 1), 1);
        buttonExit.text = getText(PlayerPrefs.GetInt("Language", 1), 2);


    }

    private void Update()
    {
        
    }
   
    // switch menu to game over
    public void GameOver()
    {
        continiButtonObject.SetActive(false);
        gameOverObject.SetActive(true);
        // The language is read here at call time, unlike the labels set in Start.
        gameovertext.text = getText(PlayerPrefs.GetInt("Language", 1), 3);
    }

    // stop pause
    public void ButtonContiniune()
    {
        scene.StopPause();
    }

    // restart scene
    public void Restart()
    {

        // Time.timeScale is global and survives SceneManager.LoadScene, so it is reset to 1 before
        // the reload.
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    // exit of game
    public void ExitGame()
    {
        Application.Quit();
    }

    // geting text based to lanuage
    public string getText(int language, int idText)
    {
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
            // A language outside 0 to 3 gets this fixed string, and an idText above 3 throws
            // IndexOutOfRangeException in the cases above.
            default:
                return "[eq";
        }
    }


}
