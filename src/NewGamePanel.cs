using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Confirmation before a new game erases saved progress.
/// </summary>
public class NewGamePanel : MonoBehaviour
{
    // button no and button yes 
    public Text buttonYes;
    /// <summary>
    /// buttonYes takes index 1 and buttonNo takes index 0, so the yes button shows the "No" text
    /// and the no button shows "Yes".
    /// </summary>
    public Text buttonNo;
    // text title
    public Text textMenu;

    // menu scene planets
    public MenuPlanets menuPlanets;

    // controller menu 
    [SerializeField] UIControllerMenu controllerUI;

    //language
    private string[] RussianText = new string[] { "Да", "Нет", "Забыть весь прогресс и начать новую игру?" };
    private string[] EnglishText = new string[] { "Yes", "No", "Forget all the progress and start a new game?" };
    private string[] FrenchText = new string[] {"Oui", "Non", "Oublier tous les progrès et commencer un nouveau jeu?" };
    private string[] GermanyText = new string[] { "Ja", "Nein", "Vergiss alle Fortschritte und starte ein neues Spiel?" };


    private int languageSelected;

    // Start is called before the first frame update
    void Start()
    {
        // load language
        languageSelected = PlayerPrefs.GetInt("Language", 1);
        // update text
        UpdateText();
    }

    private void Update()
    {
        // if updating setting language then update text
        if (PlayerPrefs.GetInt("Language", 1) != languageSelected)
        {
            // Keeping this in step stops the relabel from repeating on every frame.
            languageSelected = PlayerPrefs.GetInt("Language", 1);
            UpdateText();
        }
    }

    // update text
    private void UpdateText()
    {
        // update button 1
        buttonYes.text = getText(PlayerPrefs.GetInt("Language", 1), 1);
        // update button 2
        buttonNo.text = getText(PlayerPrefs.GetInt("Language", 1), 0);
        // update button 3
        textMenu.text = getText(PlayerPrefs.GetInt("Language", 1), 2);

    }


    // button delete 
    public void ButtonSelect(int id)
    {
        // if button yes
        if (id == 0)
        {
            // delete save now
            PlayerPrefs.SetInt("Save",0);
            
            // close menu
            controllerUI.SelectMenu(0, true);

            //start new gem
            menuPlanets.StartGame();
        }
        else
            // back to menu
            controllerUI.SelectMenu(1, false);

    }

    // geting text based to lanuage
    public string getText(int language, int idText)
    {
        // idText 2 is the question; the arrays have three entries, so idText must be 0 to 2.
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
