using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Panel switcher; ids 0 to 4 follow the order language, menu, new game, options, graphics.
/// </summary>
public class UIControllerMenu : MonoBehaviour
{
    // gameObject panel language
    [SerializeField] GameObject panelLanguage;
    // gameObject panel menu
    [SerializeField] GameObject panelMenu;
    // gameObject panel new game
    [SerializeField] GameObject panelNewGame;
    // gameObject panel options
    [SerializeField] GameObject panelOptions;
    // gameObject panel graphic
    [SerializeField] GameObject panelGraphic;


    // Start is called before the first frame update
    void Start()
    {
        // A stored size is applied only when both width and height are non-zero; otherwise the
        // current resolution is kept.
        if(PlayerPrefs.GetInt("width", 0) != 0 && PlayerPrefs.GetInt("height", 0) != 0)
        { 
        Screen.SetResolution(PlayerPrefs.GetInt("width", 0), PlayerPrefs.GetInt("height", 0), true);}

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // select button menu
    public void SelectMenu(int id, bool hideAll)
    {
        // done panels list
        GameObject[] panels = new GameObject[] { panelLanguage, panelMenu, panelNewGame, panelOptions, panelGraphic };
        // close all menu
        for (int i=0;i< panels.Length; i++)
        {
            // Every panel must be assigned, or this throws before anything is shown.
            panels[i].SetActive(false);
        }
            
        // now hideall menu
        if (hideAll == false)
        {
            // if menu language then select id
            if (id == 0)
                panels[id].GetComponent<LanguagePanel>().startIn = 1;

            // Passing hideAll true leaves all panels closed so the game can take over; id is then
            // ignored.
            panels[id].SetActive(true);
        }

    }

    //SetLevelConti
    public void SetLevelConti(int level)
    {
        // Same Save key as MenuPanel.SetCont and the level markers.
        PlayerPrefs.SetInt("Save",level);
    }
}
