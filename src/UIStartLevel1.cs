/*
 * Shows one story passage, chosen by id, in the language stored under the Language preference, and
 * swaps it if that preference changes while the object is active. Start caches the language and
 * draws the text. Update polls PlayerPrefs each frame and redraws only when the stored value
 * differs from the cache.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStartLevel1 : MonoBehaviour
{
    /// <summary>
    /// Label that receives the passage.
    /// </summary>
    public Text texts;
    /// <summary>
    /// Not written by this class.
    /// </summary>
    public Text textProbel;
    /// <summary>
    /// Passage index from 0 to 4, shared by all four language arrays and set per instance in the
    /// inspector.
    /// </summary>
    public int id;
    /// <summary>
    /// Last language drawn. Comparing with it keeps Update from rewriting the label every frame.
    /// </summary>
    private int languageSelected;

    /// <summary>
    /// Five passages per language, kept in the same order in every array so that one id picks the
    /// matching passage in each language.
    /// </summary>
    private string[] RussianText = { "17 марта 3028 года была потеряна связь с группой планет системы U-248xk, для выяснения обстоятельств межгалактический альянс отправляет  Доктора Ника Джонсона. Прибыв на место Ник обнаруживает ,что планета захвачена неизвестными существами.",
                                    "Главной защитой планеты являлся генератор защитного поля Xamo-95, который был выведен из строя, главной задачей является востановить работу генератора, при этом отбиваясь от вражеских атак.",
                                    "Для связи с альянсом, Ник перемещается на планету, где находится единственная уцелевшая межгалактическая антена, но обнаруживает, что планета захвачена, а немногие уцелевшие обитатели потеряли рассудок." ,
                                    "Связавшись с альянсом Ник получает инструкцию по уничтожению планеты на которой находится портал во вражеское измерение.",
                                    "После эвакуации Ник узнает, что эта солнечная система далеко не единственная, которая подверглась атаке и эта миссия была только началом битвы за галактику!"};
    private string[] EnglishText = { "March 17, 3028 was lost touch with a group of planets of the U-248xk system, the intergalactic alliance sends Dr. Nick Johnson for ascertaining the circumstances. Arriving at the place of destination, Nick discovers that the planet is occupied by unknown creatures.",
                                    "The main defence of the planet was the generator of the protective field Xamo-95 , which was put out of action, the main task is to restore the function of the generator, at the same time to fight off enemy attacks.",
                                    "Nick moves to a planet for contact with Alliance, where is located the only surviving intergalactic antenna, but Nick discovers that the planet is captured, and the few surviving inhabitants lost his mind." ,
                                    "Having contacted with Alliance, Nick receives the instruction on destruction of a planet on which there is a portal in enemy dimension.",
                                    "After the evacuation, Nick finds out that this solar system is not the only one that was attacked and this mission was only the beginning of the battle for the galaxy!" };
    private string[] FrenchText = { "Mars 17, 3028, le contact avec le groupe de planètes du système U-248xk a été perdu, pour clarifier les circonstances l'alliance intergalactique envoie Dr Nick Johnson. En arrivant sur le lieu, Nick découvre que la planète est capturée par des créatures inconnues.",
                                    "La protection principale de la planète était le générateur du champ de force Xamo-95, qui a été désactivé, la mission principale est reprendre le générateur, en repoussant les attaques des ennemies.",
                                    "Pour communiquer avec l'alliance, Nick se déplace vers la planète, où la seule antenne intergalactique survivante se trouve, mais il découvre que la planète est capturée, et les habitants survivants sont devenus fous." ,
                                    "Après avoir contacté l'alliance, Nick reçoit des instructions pour détruire la planète sur laquelle le portail dans la dimension des ennemie se trouve.",
                                    "Après l'évacuation, Nick apprend que ce système solaire n’est pas le seul qui a été attaqué et que cette mission n'était que le début de la bataille pour la galaxie!"};
    private string[] GermanyText = { "7. März 3028, wurde Kommunikation mit der Gruppe der Planeten des U-248xk-System verloren, um die Situation zu klären, sendet die intergalaktische Allianz Dr. Nick Johnson. Bei der Ankunft entdeckt Nick, dass der Planet von unbekannten Wesen gefangen wurde.",
                                    "Der Hauptschutz des Planeten war der Generator des Schutzfeldes Xamo-95, das deaktiviert wurde. Das Hauptziel ist den Generator zu reparieren und gleichzeitig man muss feindliche Angriffe abwehren.",
                                    "Um mit Allianz zu kommunizieren, fliegt Nick auf anderen Planeten, wo eine einzige überlebende intergalaktische Antenne steht. Auf dem Planeten bemerkt Nick, dass der Planet gefangen ist und seine überlebende Bevölkerung verlor den Verstand." ,
                                    "Nach dem Gespräch mit Allianz bekommt Nick Anweisungen zur Zerstörung des Planeten, auf dem sich das Portal in der feindlichen Welt befindet.",
                                    "Nach der Evakuierung erfährt Nick, dass dieses Sonnensystem nicht das Einzige ist. Es gibt viele Sonnensystemen, die schon angegriffen wurden und diese Mission war nur der Beginn des Kampfes um die Galaxie!"};



    // Start is called before the first frame update
    void Start()
    {
        // Default 1 selects English when no preference is saved.
        languageSelected = PlayerPrefs.GetInt("Language", 1);
        UpdateText();
    }

    // Update is called once per frame
    void Update()
    {
        // Example: a menu writes Language 2 while this passage is shown. On the next frame Update
        // sees that 2 differs from the cached 1, caches 2 and redraws the passage in French.
        if(PlayerPrefs.GetInt("Language", 1) != languageSelected)
        {
            languageSelected = PlayerPrefs.GetInt("Language", 1);
            UpdateText();
        }
    }

    private void UpdateText()
    {
        // Reads the preference again rather than using languageSelected. Both hold the same value
        // when this is called from Start or Update.
        texts.text = getText(PlayerPrefs.GetInt("Language", 1), id);
    }

    /// <summary>
    /// Language codes 0 to 3 select Russian, English, French and German; any other code falls
    /// through to the fixed string below. An idText outside 0 to 4 makes the array read throw
    /// IndexOutOfRangeException.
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

        // Reached only for language codes outside 0 to 3.
        return "[eq";
    }
}
