/*
 * Counts down about two minutes, one tick per second, and writes the remaining time with a
 * language-specific prefix to a text label. When the count runs out, it calls CompleteScene3 on
 * the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HintOtschet : MonoBehaviour {
    private int minutes = 1;
    private int seconds = 60;
    public Text otshet;
    public Scene scene;
    bool startCor = false;
    bool End = false;

	string RussianText = "Альянс прибудет через: ";
	string EnglishText = "The alliance will arrive via: ";
	string FrenchText = "L'alliance arrivera via: ";
	string GermanyText = "Die Allianz wird ankommen über: ";

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// startCor keeps a single tick coroutine alive at a time, and End stops new ones from
		// starting.
		if(startCor == false && !End)
        {
            StartCoroutine(otschet());
        }
      
	}

    IEnumerator otschet()
    {
        startCor = true;
        yield return new WaitForSeconds(1f);
        seconds--;
        if (minutes > -1)
        {
			otshet.text = getText(PlayerPrefs.GetInt("Language", 1), 1) + minutes + ":" +(seconds < 10 ? "0" : string.Empty)+  seconds;
			print(getText(PlayerPrefs.GetInt("Language", 1), 1) + minutes + ":" + seconds);
        }

        // Starting from 1 and 60, the label runs 1:59 down to 1:00, then 0:59 down to 0:00. The
        // next step takes minutes below zero and ends the count, 120 ticks in all.
        if(seconds <= 0)
        {
            minutes--;
            if(minutes < 0)
            {
                End = true;
                scene.CompleteScene3();
            }
            else
            {
                seconds = 60;
            }
        }
        // Clearing the flag lets Update start the next one-second tick, until the end.
        startCor = false;
    }
	/// <summary>
	/// Language codes 0 to 3 pick a prefix, and any other code returns the default string.
	/// </summary>
	public string getText(int language, int idText)
	{
		switch (language)
		{
			case 0:
				return RussianText;
			case 1:
				return EnglishText;
			case 2:
				return FrenchText;
			case 3:
				return GermanyText;
			default:
				return "[eq";
		}
	}
}
