/*
 * Fills a hint label and a continue prompt with text in the language stored under the Language
 * preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHintLevel2 : MonoBehaviour
{
    [SerializeField]
    private Text textHint;

    [SerializeField]
    private Text clickSpace;

   
     /// <summary>
     /// Each language array holds the hint at index 0 and the prompt at index 1.
     /// </summary>
     private string[] RussianText = {"Тотемы - это  замаскированная межгалактическая антена, которую нужно обеспечить энергией, поэтому к ним нужно принести 12 аккумуляторов!",
                                        "Нажмите, чтобы продолжить"};
    private string[] EnglishText = {"Totems are disguised intergalactic antenna that needs to provide energy, so you need to bring 12 batteries for them.",
                                    "Tap to continue"};
    private string[] FrenchText = {  "Les totems sont une antenne intergalactique déguisée que vous devez fournir de l'énergie. Donc vous devez leur apporter 12 batteries",
                                        "Appuyez pour continuer"};
    private string[] GermanyText = { "Totems sind eine verkleidete intergalaktische Antenne, die man mit Energie versorgen muss. Sie brauchen 12 Batterien, die Nick finden und bringen muss.",
                                        "Tippen Sie, um fortzufahren"};


    // Start is called before the first frame update
    void Start()
    {
        // If no preference is saved, language 1 (English) is used.
        textHint.text = getText(PlayerPrefs.GetInt("Language", 1), 0);
        clickSpace.text = getText(PlayerPrefs.GetInt("Language", 1), 1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Language codes 0 to 3 select Russian, English, French and German. Any other code returns the
    /// fixed string at the end. idText must be 0 or 1, or the array read throws.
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
