using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the language choice on first launch and, when opened from options, relabels its title in
/// the saved language.
/// </summary>
public class LanguagePanel : MonoBehaviour
{
    [SerializeField] Text textLang;
    //language
    private string RussianText = "Выберете язык";
    private string EnglishText = "Select language";
    private string FrenchText = "Choisirez la langue";
    private string GermanyText = "Werden die Sprache wählen";


    [SerializeField] UIControllerMenu controllerUI;

    // 0 menu start, 1 menu options
    public int startIn;


    void Start()
    {
        // start from menu 
        if (startIn == 0)
        {
            // first launch
            if (PlayerPrefs.GetInt("FirstLaunch", 0) == 0)
            {
                // Language 1 (English) is used here because no language has been chosen yet.
                textLang.text = getText(1,0);
                // Panel 0 in UIControllerMenu is this language panel.
                controllerUI.SelectMenu(0, false);
            }
            else
                // launch to menu
                controllerUI.SelectMenu(1, false);
        }
        // start from options
        if (startIn == 1)
            // update text
            textLang.text = getText(PlayerPrefs.GetInt("Language", 1), 0);
    }

    // select languaue button
    public void SelectLanguage(int language)
    {
        // Setting FirstLaunch to 1 stops this panel from opening by itself on later launches.
        PlayerPrefs.SetInt("FirstLaunch",1);
        PlayerPrefs.SetInt("Language", language);
        // Any panel that polls Language in Update relabels itself on the next frame.
        controllerUI.SelectMenu(1, false);
    }

    // Update is called once per frame
    void Update()
    {
        // Start runs only once, so the title opened from options follows the saved language here.
        if (startIn == 1)
            textLang.text = getText(PlayerPrefs.GetInt("Language", 1), 0);
    }

    // geting text based to lanuage
    public string getText(int language, int idText)
    {
        // Language ids run 0 to 3; idText is ignored because this panel has only one string.
        switch (language)
        {
            // Russian 
            case 0:
                return RussianText;
            // Engilish
            case 1:
                return EnglishText;
            // Franch
            case 2:
                return FrenchText;
            // Germany
            case 3:
                return GermanyText;
            default:
                return "[eq";
        }
    }
}
