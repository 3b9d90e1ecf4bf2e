/*
 * Shows the options menu in the saved language and sends its buttons to other panels through
 * UIControllerMenu.SelectMenu, whose indices follow its panel array: 0 language, 1 main menu, 4
 * graphics. Update polls the "Language" preference every frame and relabels the buttons when it
 * differs from the cached value.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsPanel : MonoBehaviour
{
    [SerializeField] Text graphic;
    [SerializeField] Text language;
    [SerializeField] Text back;

    [SerializeField] UIControllerMenu controllerUI;

    //language
    private string[] RussianText = new string[] { "Графика", "Язык", "Назад" };
    private string[] EnglishText = new string[] { "Graphics", "Language", "Back" };
    private string[] FrenchText = new string[] { "Graphiques", "Langue", "Retour" };
    private string[] GermanyText = new string[] { "Grafik", "Sprache", "Zurück" };

    /// <summary>
    /// Starts at 0 and is not set by Start, so with English (1) saved the first Update sees 1 != 0,
    /// relabels once more and caches 1.
    /// </summary>
    private int languageSelected;

    // Start is called before the first frame update
    void Start()
    {
        UpdateText();
    }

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
        // button graphic
        graphic.text = getText(PlayerPrefs.GetInt("Language", 1), 0);
        // button language
        language.text = getText(PlayerPrefs.GetInt("Language", 1), 1);
        // button back
        back.text = getText(PlayerPrefs.GetInt("Language", 1), 2);

    }

    // button graphic
    public void menuGraphics()
    {
        controllerUI.SelectMenu(4,false);
    }

    // button language
    public void menuLanguage()
    {
        // SelectMenu sets the language panel's startIn to 1, so that panel's Update keeps its
        // title in the saved language.
        controllerUI.SelectMenu(0, false);
    }

    // button back
    public void BackButton()
    {
        controllerUI.SelectMenu(1, false);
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
            // An unknown language value falls back to this string, and an idText above 2 throws
            // IndexOutOfRangeException in the cases above.
            default:
                return "[eq";
        }
    }
}
