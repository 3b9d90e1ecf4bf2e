/*
 * Runs a generator station. The player adds batteries inside its trigger, and once all three
 * battery models are lit, the generator plays the pole animation, calls Scene.StopVolna and starts
 * a run of 30 one-second ticks with white lamps. During a run, holding E or the repair button
 * inside the trigger spends the scene's repair count to fill a repair bar, and a full bar calls
 * CompleteScene1. The last tick clears the batteries, hides the bar and calls Scene.StartVolna.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ProgressBar;

public class Generator : MonoBehaviour
{
    public bool generatorEnabled = false;
    /// <summary>
    /// -1 means no battery inserted; each insert raises it up to 2, and it indexes batterys.
    /// </summary>
    public int generatorBattery = -1;
    /// <summary>
    /// Length of the current run in ticks. Zero keeps UpdateTimer idle, and it is set to 30 when
    /// the third battery lights.
    /// </summary>
    private int secondsMax = 0;
    private int secondCount = 0;
    /// <summary>
    /// True while the one-second Timer coroutine waits, so UpdateTimer ticks at most once per
    /// second instead of once per frame.
    /// </summary>
    private bool timerstart;
    public GameObject[] batterys;
    public Light[] lamps;
    public GameObject particleLuch;
    public GameObject particleBead;
    public GameObject partclePlayer;
    private GameObject player;
    public GameObject scene;
    private Scene sceneScript;
    public Animation createPole;
    public ProgressBarBehaviour generatorRemontProgress;
    public GameObject eButton;
    public ProgressBarBehaviour progressBar;
    public GameObject progressBarObject;
    private bool playerEnter;
    private bool pressKeyE;
    public GameObject neonObject;
    public void eButtonDownAction(bool action)
    {
        pressKeyE = action;
    }
    // Use this for initialization
    void Start()
    {
        generatorRemontProgress.Value = 0f;

        generatorEnabled = false;
        generatorBattery = -1;

        secondsMax = 0;
        secondCount = 0;

        timerstart = false;

        sceneScript = scene.GetComponent<Scene>();

        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // This is checked every frame, so CompleteScene1 is called on each frame while the repair
        // bar stays at or above 100.
        if (generatorRemontProgress.Value >= 100)
        {
            scene.GetComponent<Scene>().CompleteScene1();
        }
        UpdateTimer();

        RemontGenerator();

        // Shows battery models from generatorBattery down to 0; for example, with generatorBattery
        // 1, models 1 and 0 turn on. batterys needs at least three entries.
        if (generatorBattery > -1)
        {
            for (int i = generatorBattery; i > -1; i--)
            {
                batterys[i].SetActive(true);
            }
        }


        if (batterys[0].activeInHierarchy && batterys[1].activeInHierarchy && batterys[2].activeInHierarchy)
        {
            for (int i = 0; i < 4; i++)
            {
                lamps[i].color = Color.white;
            }

            // Only the first frame with all three lit starts a run. generatorEnabled then stays
            // true until the last tick, so the animation, bar and counter reset happen once per
            // run.
            if (!generatorEnabled)
            {
                createPole.Play("PoleCreate");
                progressBarObject.SetActive(true);
                progressBar.Value = 100f;
                secondsMax = 30;
                secondCount = 0;
                generatorEnabled = true;
            }

            particleLuch.SetActive(true);
            particleBead.SetActive(false);
            partclePlayer.SetActive(true);

            scene.GetComponent<Scene>().StopVolna();
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                lamps[i].color = Color.red;
            }
            particleLuch.SetActive(false);
            particleBead.SetActive(true);
            partclePlayer.SetActive(false);
        }
    }
    int schetGenForBar = 0;
    /// <summary>
    /// True while chisloMinusGenerator waits, so at most one repair step is pending at a time.
    /// </summary>
    bool chisloMinus = false;
    /// <summary>
    /// Called from Update: reads E from the keyboard, while the repair button sets pressKeyE through
    /// eButtonDownAction.
    /// </summary>
    private void RemontGenerator()
    {
        

        if (Input.GetKeyDown(KeyCode.E))
        {
            pressKeyE = true;
        }
        if (Input.GetKeyUp(KeyCode.E))
        {
            pressKeyE = false;
        }

        // The E prompt shows only while the player is inside, the repair count is positive and a
        // run is active.
        if (playerEnter && sceneScript.GetRemontGeneratorCount() > 0 && generatorEnabled)
        {
            eButton.SetActive(true);
        }
        else
        {
            eButton.SetActive(false);
        }

        if (pressKeyE && playerEnter && sceneScript.GetRemontGeneratorCount() > 0 && generatorEnabled)
        {
            neonObject.SetActive(true);
            if (!chisloMinus)
            {
                StartCoroutine(chisloMinusGenerator());
            }
        }
        else
        {
            neonObject.SetActive(false);
        }
    }


    /// <summary>
    /// Same prompt and repair logic but without reading the keyboard, so here pressKeyE comes only
    /// from eButtonDownAction.
    /// </summary>
    public void RemontGeneratorMobile()
    {
        if (playerEnter && sceneScript.GetRemontGeneratorCount() > 0 && generatorEnabled)
        {
            eButton.SetActive(true);
        }
        else
        {
            eButton.SetActive(false);
        }

        if (pressKeyE && playerEnter && sceneScript.GetRemontGeneratorCount() > 0 && generatorEnabled)
        {
            neonObject.SetActive(true);
            if (!chisloMinus)
            {
                StartCoroutine(chisloMinusGenerator());
            }
        }
        else
        {
            neonObject.SetActive(false);
        }
    }


    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("Collision " + other.gameObject.tag);
        if (other.gameObject.tag == "Player")
        {
            playerEnter = true;
            Debug.Log("Collision Player");
            // Only one battery per trigger entry; the player must leave and re-enter to insert
            // another. With three in, the player keeps the battery.
            if (generatorBattery < 2 && other.gameObject.GetComponent<PlayerController>().getBattery())
            {
                generatorBattery++;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            playerEnter = false;
        }
    }

    void UpdateTimer()
    {
        // With secondsMax at 30, a run lasts 30 ticks of about one second each, and each tick
        // takes 4 off the progress bar.
        if (secondCount < secondsMax && timerstart == false)
        {
            progressBar.Value -= 4;
            generatorEnabled = true;
            secondCount++;
            Debug.Log("Second " + secondCount);
            timerstart = true;

            if (secondCount == secondsMax)
            {
                Debug.Log("Cikl stop");
                generatorEnabled = false;
                secondsMax = 0;
                // Resetting to -1 and hiding the models fails the all-three check in Update, so
                // the lamps turn red and three new batteries are needed to start another run.
                generatorBattery = -1;
                for (int i = 0; i < 3; i++)
                {
                    batterys[i].SetActive(false);
                }

                progressBarObject.SetActive(false);
                scene.GetComponent<Scene>().StartVolna();
            }
            StartCoroutine(Timer());
        }

    }

    /// <summary>
    /// Holding E continuously spends one repair unit every 0.2 s. Ten units raise the bar by 1, so
    /// one point takes about 2 s and reaching 100 takes 1000 units.
    /// </summary>
    IEnumerator chisloMinusGenerator()
    {
        chisloMinus = true;
        yield return new WaitForSeconds(0.2f);
        // The count is read again after the wait, so no unit is spent once it has reached zero.
        if (sceneScript.GetRemontGeneratorCount() > 0)
        {
            schetGenForBar++;
            if (schetGenForBar >= 10)
            {
                schetGenForBar = 0;
                generatorRemontProgress.Value++;
            }
            sceneScript.SetRemontCount(sceneScript.GetRemontGeneratorCount() - 1);
        }

        chisloMinus = false;
    }
    IEnumerator Timer()
    {
        yield return new WaitForSeconds(1f);
        timerstart = false;
    }
}
