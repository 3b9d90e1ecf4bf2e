/*
 * Runs one level: the pause and game-over screens, weapon and ability hotkeys, enemy spawning in
 * waves, the item each spawned enemy drops, and the steps that end the level. Update polls Escape
 * and the hotkeys every frame. Once startGame is cleared, Update calls EnemysControls, which
 * spawns at most one enemy per frame while the static VolnaEnabled is set and the count is under
 * enemyCountInLevel plus Volna. Spawns are recorded in dictionaryEnemy, which GetEnemyTarget
 * scans. scene_count selects spawn points, enemy pools, drops and the ending path.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene : MonoBehaviour
{

    /// <summary>
    /// Weapon objects by slot. Start and ArmorControlls index 0 to 2, keep exactly one of them
    /// active and hand that one to the player as gunObject.
    /// </summary>
    public GameObject[] weapoints;
    public GameObject player1;
    public int weapointId;
    /// <summary>
    /// Enemies counted against the spawn cap of enemyCountInLevel plus Volna. This class only
    /// raises it, and on level 2 the boss waits for it to reach 0.
    /// </summary>
    public int enemiCount;
    /// <summary>
    /// Enemies spawned this level, never reset here. On levels 1 and 2 getProfit uses it for the
    /// fixed drops at 50 and 100.
    /// </summary>
    private int enemyCountLevel;

    /// <summary>
    /// Spawns since the last battery drop, compared with profitAccumCount in getProfit. A drop, a
    /// skipped drop or StopVolna clears it.
    /// </summary>
    public int enemyAccumCount;
    /// <summary>
    /// Enemy prefabs. Level 0 draws from a prefix that widens with Volna, and the other levels draw
    /// from the first six.
    /// </summary>
    public GameObject[] enemys;
    /// <summary>
    /// Spawn positions for level 0, of which only the first two are used. respauns2 holds the spawn
    /// transforms for levels 1 and 2.
    /// </summary>
    public Vector3[] respauns;
    public GameObject[] respauns2;

    private GameObject enemy;

   
    /// <summary>
    /// Wave number. It adds one-for-one to the spawn cap and, on level 0, widens the enemy pool.
    /// </summary>
    public int Volna;
    /// <summary>
    /// Drop prefabs by index: 0 is the battery, 1 is given at low armor, 2 at low health, 3 is the
    /// level 0 repair drop, and 4 and 5 are the fixed milestone drops.
    /// </summary>
    public GameObject[] profits;

    /// <summary>
    /// Spawn counters for the armor, health and repair drop rotations. Each advances once per spawn
    /// and is compared in getProfit.
    /// </summary>
    private int enemyArmCount;
    private int enemyHealphCount;
    private int profitEnemyRemontCount;

    public Texture2D textureCursor;
    public Texture2D textureCursorUkaz;
    private UIControl uiController;

    /// <summary>
    /// Update writes this to the HUD every frame.
    /// </summary>
    public int RemontGeneratorCount;

    /// <summary>
    /// Static, so the enemy scripts read it without a Scene reference; Start sets it back to true.
    /// </summary>
    public static bool VolnaEnabled=true;

    /// <summary>
    /// Level selector: 0, 1 and 2 each take their own branches throughout this class.
    /// </summary>
    public int scene_count;

    public GameObject finder;

    /// <summary>
    /// Completed totems. TotemComplete and every Totem compare it with 6.
    /// </summary>
    private float CompletedTotem;
    private int EndTotem;
    private bool EndLevel;

    public GameObject scene3End;
    [SerializeField] private GameObject[] bosses;

    /// <summary>
    /// Battery drops so far. On level 2 spawning stops once this reaches 11.
    /// </summary>
    private int AccumAdded;
    /// <summary>
    /// Keeps the level 2 boss to a single spawn.
    /// </summary>
    private bool addBoss;

    private int bombComplete;

    [SerializeField] private GameObject cameraPlayer;
    [SerializeField] private GameObject canvas;
    [SerializeField] private GameObject canvasPrewiew;
    [SerializeField] private GameObject cameraPreview;
    [SerializeField] private GameObject canvasPause;
    [SerializeField] private GameObject canvasOtchet;

    /// <summary>
    /// GameOver sets this so that Escape can no longer close the pause screen.
    /// </summary>
    private bool gameOver;

    /// <summary>
    /// Spawn thresholds for the battery, armor and health drops. The armor and health thresholds
    /// are rerolled after each drop, and the battery threshold grows in StartVolna.
    /// </summary>
    private int profitAccumCount = 10;
    private int profitArmCount = 14;
    private int profitHealphCount = 25;

    /// <summary>
    /// Exclusive upper bound of the level 0 enemy pick.
    /// </summary>
    private int enemysVid = 1;

    private int profitRemontCount =10;

    /// <summary>
    /// Base spawn cap before Volna is added.
    /// </summary>
    private int enemyCountInLevel = 10;
    public Dictionary<GameObject,Enemy> dictionaryEnemy;

    /// <summary>
    /// While this is true no enemies spawn. StartGameEnabled clears it, and on level 2 the first
    /// mouse click clears it too.
    /// </summary>
    private bool startGame = true;
    

    

    /// <summary>
    /// Setting timeScale to 0 freezes gameplay, but Update still runs, so StartPause can undo this.
    /// </summary>
    public void Pause()
    {
        
        Time.timeScale = 0f;
        Cursor.SetCursor(textureCursorUkaz, Vector2.zero, CursorMode.Auto);
        canvasPause.SetActive(true);
        canvas.SetActive(false);
    }

    /// <summary>
    /// Escape opens the pause screen when it is hidden and closes it when it is shown, except after
    /// GameOver.
    /// </summary>
    public void StartPause()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !canvasPause.activeInHierarchy)
        {
            
            Pause();
          
        }else if (Input.GetKeyDown(KeyCode.Escape) && canvasPause.activeInHierarchy && !gameOver)
        {
            StopPause();

          
        }
        
      
    }

    public void StopPause()
    {
       
        Cursor.SetCursor(textureCursor, Vector2.zero, CursorMode.Auto);

        canvasPause.SetActive(false);
        canvas.SetActive(true);
        Time.timeScale = 1f;
    }

    public int GetSceneCount()
    {
        return scene_count;
    }

    public void CompleteScene1()
    {
        SceneManager.LoadScene("SceneMenu1to2");
    }

    public void CompleteScene2()
    {

        SceneManager.LoadScene("SceneMenu1to3");
    }

    /// <summary>
    /// Moves the player to a fixed spot, hides the HUD and report canvases and shows the ending
    /// object. endGame then loads the menu 15 seconds later.
    /// </summary>
    public void CompleteScene3()
    {
        player1.transform.position = new Vector3(6.8f,0.002f,37.6f);
        canvas.SetActive(false);
        canvasOtchet.SetActive(false);
        scene3End.SetActive(true);
        StartCoroutine(endGame());
    }

    public float GetTotem()
    {
        return CompletedTotem;
    }


    /// <summary>
    /// Unlike Pause, this marks gameOver so Escape cannot resume, and it tells MenuPause to switch
    /// to its game-over state.
    /// </summary>
    public void GameOver()
    {
        gameOver = true;
        Time.timeScale = 0f;
        Cursor.SetCursor(textureCursorUkaz, Vector2.zero, CursorMode.Auto);
        canvasPause.SetActive(true);
        canvas.SetActive(false);
        canvasPause.GetComponent<MenuPause>().GameOver();
    }

    /// <summary>
    /// Only the sixth completion swaps to the preview camera and hides both canvases. Each Totem
    /// then sees GetTotem return 6 and starts its end sequence.
    /// </summary>
    public void TotemComplete()
    {
        CompletedTotem++;
        if (CompletedTotem == 6)
        {
            cameraPlayer.SetActive(false);
            cameraPreview.SetActive(true);
            canvas.SetActive(false);
            canvasPrewiew.SetActive(false);
        }
    }

    /// <summary>
    /// Only the third call shows the report canvas; later calls don't show it again.
    /// </summary>
    public void BombComplete()
    {
        bombComplete++;

        if (bombComplete == 3)
        {
            
            canvasOtchet.SetActive(true);
        }

    }

    /// <summary>
    /// Each Totem's end sequence calls this once, so with six totems the sixth call loads the next
    /// menu scene.
    /// </summary>
    public void EndLevel2()
    {
        EndTotem++;
        if (EndTotem == 6)
        {
            CompleteScene2();
        }
    }
     
    

   



    // Start is called before the first frame update
    void Start()
    {
       
        dictionaryEnemy = new Dictionary<GameObject, Enemy>();
        Time.timeScale = 1f;
        gameOver = false;
        startGame = true;
        // VolnaEnabled is static, so without this a StopVolna from an earlier scene would still be
        // in effect here.
        VolnaEnabled = true;
        if (scene_count == 2)
        {
            canvas.SetActive(false);
        }
       
        player1.GetComponent<PlayerController>().gunObject = weapoints[weapointId];
        uiController = GetComponent<UIControl>();

        // The level starts on weapon 0, and the UI marks slots 1 and 2 as locked.
        weapoints[0].SetActive(true);
        weapoints[1].SetActive(false);
        weapoints[2].SetActive(false);
        player1.GetComponent<PlayerController>().gunObject = weapoints[0];
        uiController.SetWeapointsActiv(1,false);
        uiController.SetWeapointsActiv(2, false);
        uiController.SetWeapointId(0);

        Cursor.SetCursor(textureCursor, Vector2.zero, CursorMode.Auto);
        profitAccumCount = 10;
        profitArmCount = 14;
        profitHealphCount = 25;



        
        enemyArmCount = 0;
        enemyHealphCount = 0;
        enemysVid = 1;
        Volna = 0;
        enemyAccumCount = 0;
        // The starting wave sets the first cap: 10 plus 3 gives 13 enemies on level 2, 10 plus 5
        // gives 15 on level 1, and level 0 stays at 10.
        if (scene_count == 2)
        {
            Volna = 3;
        }

        if (scene_count == 1)
        {
            Volna = 5;
        }

    }

    // Update is called once per frame
    

    void Update()
    {
      
        StartPause();
       
            // -1 matches no button id, so here only keyboard and mouse input acts.
            ArmorControlls(-1);
        

        if (!startGame)
        {
            if (scene_count == 2)
            {
                // Level 2 keeps spawning until 11 batteries have dropped. It then spawns the boss
                // once all counted enemies are gone.
                if (AccumAdded <11)
                {
                    EnemysControls();
                }
                else
                {
                    if (enemiCount == 0 && !addBoss)
                    {
                        addBoss = true;
                        AddBoss();
                    }
                }
            }
            else if (scene_count == 1)
            {
                EnemysControls();
            }
            else if (scene_count == 0)
            {
                EnemysControls();
            }
        }
        

        uiController.SetTextRemonCount(RemontGeneratorCount);

    }


    public void SetRemontCount(int value)
    {
        RemontGeneratorCount = value;
    }

    public int GetRemontGeneratorCount()
    {
        return RemontGeneratorCount;
    }

    public GameObject[] GetArmor()
    {
        return weapoints;
    }

    /// <summary>
    /// pointerId carries an on-screen button id (0, 1, 2, 4, 5 or 6) or -1 for none. Each branch is
    /// checked on its own, and slots 1 and 2 switch only if the UI reports them unlocked.
    /// </summary>
    public void ArmorControlls(int pointerId)
    {
        
        
        if (Input.GetKeyDown(KeyCode.Alpha1)||pointerId == 0)
        {
            weapoints[0].SetActive(true);
            weapoints[1].SetActive(false);
            weapoints[2].SetActive(false);
            player1.GetComponent<PlayerController>().gunObject = weapoints[0];
            uiController.SetWeapointId(0);

        }

        if (pointerId ==1 || Input.GetKeyDown(KeyCode.Alpha2))
        {
            if (uiController.GetWeapointsActiv(1))
            {
                weapoints[0].SetActive(false);
                weapoints[1].SetActive(true);
                weapoints[2].SetActive(false);
                player1.GetComponent<PlayerController>().gunObject = weapoints[1];
                uiController.SetWeapointId(1);
            }
           

        }

        if (pointerId == 2 || Input.GetKeyDown(KeyCode.Alpha3))
        {
            if (uiController.GetWeapointsActiv(2))
            {
                weapoints[0].SetActive(false);
                weapoints[1].SetActive(false);
                weapoints[2].SetActive(true);
                player1.GetComponent<PlayerController>().gunObject = weapoints[2];
                uiController.SetWeapointId(2);
            }
        }

        if(pointerId ==4  || Input.GetKeyDown(KeyCode.Alpha4))
        {
            if (uiController.GetTeleportEnabled())
            {
                player1.GetComponent<PlayerController>().StartTeleport();
            }
        }

        if(pointerId ==5 || Input.GetKeyDown(KeyCode.Alpha5))
        {
            if (uiController.GetBabahEnabled())
            {
                player1.GetComponent<PlayerController>().StartPizdick();
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha6) || pointerId ==6)
        {
          
            Instantiate(finder, player1.transform.position, player1.transform.rotation);
        }

        // On level 2 the first click ends the preview: it turns the player camera and HUD on,
        // turns the preview off and allows spawning.
        if (Input.GetMouseButtonDown(0))
        {
           
            if (scene_count == 2 && startGame)
            {
               
                    cameraPlayer.SetActive(true);
                    cameraPreview.SetActive(false);
                    canvas.SetActive(true);
                    canvasPrewiew.SetActive(false);
                    startGame = false;
                
            }
        }
    }

    public void DeleteEnemy(GameObject enemy)
    {
        dictionaryEnemy.Remove(enemy);
    }

    /// <summary>
    /// Scans a snapshot of the keys and keeps the nearest enemy whose Enemy is live and within 5000
    /// units. An exception on one entry, such as a destroyed object still listed, skips that entry.
    /// Example: live enemies at 12 and 8 units set close to 12, then 8, and the second is returned.
    /// Returns null when none qualify.
    /// </summary>
    public GameObject GetEnemyTarget()
    {
        GameObject closestElem = null;
        float close = 5000;
        GameObject[] enemyObjects = dictionaryEnemy.Keys.ToArray();
        for (int i = 0; i < enemyObjects.Length; i++)
        {
            try
            {
                if (Vector3.Distance(player1.transform.position, enemyObjects[i].transform.position) < close && dictionaryEnemy[enemyObjects[i]].live)
                {
                    closestElem = enemyObjects[i];
                    close = Vector3.Distance(player1.transform.position, enemyObjects[i].transform.position);
                }
            }catch(System.Exception)
            {

            }
            
         
        }

        return closestElem;
    }

    public void StartGameEnabled()
    {
        startGame = false;
    }

    /// <summary>
    /// Levels 0, 1 and 2 pick a random spawn from 2, 5 and 4 points, since the max is exclusive.
    /// The boss drops profits[0] and is not added to dictionaryEnemy or enemiCount.
    /// </summary>
    private void AddBoss()
    {
        Vector3 position = new Vector3(0, 0, 0);

        if (scene_count == 0)
        {
            position = respauns[Random.Range(0, 2)];
        }
        if (scene_count == 1)
        {
            position = respauns2[Random.Range(0, 5)].transform.position;
        }

        if (scene_count == 2)
        {
            position = respauns2[Random.Range(0, 4)].transform.position;
        }


        enemy = Instantiate(bosses[0], position,Quaternion.identity);

        enemy.GetComponent<Enemy>().profit = profits[0];


    }
    /// <summary>
    /// Retries random points until one is at least 5 units from the player. All four drop counters
    /// advance before getProfit reads them.
    /// </summary>
    private void EnemysControls()
    {
        if(VolnaEnabled && enemiCount<enemyCountInLevel+Volna )
        {
            Vector3 position = new Vector3(0,0,0);

            do
            {
                if (scene_count == 0)
                {
                    position = respauns[Random.Range(0, 2)];
                }

                if (scene_count == 1)
                {
                    position = respauns2[Random.Range(0, 4)].transform.position;
                }

                if (scene_count == 2)
                {
                    position = respauns2[Random.Range(0, 4)].transform.position;
                }

            }

            while (Vector3.Distance(position,player1.transform.position)<5);


            enemy = Instantiate(getEnemys(), position, Quaternion.identity);

            enemyAccumCount++;
            enemyArmCount++;
            enemyHealphCount++;
            profitEnemyRemontCount++;

            // getProfit runs before enemiCount and enemyCountLevel rise, so it sees the counts
            // from before this spawn.
            enemy.GetComponent<Enemy>().profit = getProfit();
            enemiCount ++;
            enemyCountLevel++;
            dictionaryEnemy.Add(enemy, enemy.GetComponent<Enemy>());
        }
    }

    /// <summary>
    /// Level 0 widens the pool with the wave. Volna 0 gives enemysVid 1, so only enemys[0] spawns.
    /// Volna 3 gives indices 0 to 3, and Volna 5 or more gives 0 to 6.
    /// </summary>
    private GameObject getEnemys()
    {
        if (scene_count == 0)
        {
            if (Volna < 5)
            {
                enemysVid = Volna + 1;
            }
            else
            {
                enemysVid = 7;
            }
            return enemys[Random.Range(0, enemysVid)];
        }
        else
        {
            return enemys[Random.Range(0, 6)];
        }
    }

      

    /// <summary>
    /// Picks at most one drop. Counters past their thresholds wrap to 0 first. Then the first
    /// matching rule wins, in this order: milestone, battery, armor, health, repair. null means no
    /// drop.
    /// </summary>
    private GameObject getProfit()
    {
        if (enemyArmCount > profitArmCount)
        {
            enemyArmCount = 0;
        }

        if (enemyHealphCount > profitHealphCount)
        {
            enemyHealphCount = 0;
        }

        if (profitEnemyRemontCount > profitRemontCount)
        {
            profitEnemyRemontCount = 0;
        }

        if (scene_count == 0)
        {
            // enemiCount still holds the pre-spawn count, so this matches the fifth enemy of waves
            // 2 and 4.
            if (Volna == 2 && enemiCount == 4)
            {
                return profits[4];
            }

            if (Volna == 4 && enemiCount == 4)
            {
                return profits[5];
            }


        }
        else
        {
            // This is the pre-spawn count, so these match the 51st and 101st enemies of the level.
            if (enemyCountLevel == 50 )
            {
                return profits[4];
            }

            if (enemyCountLevel == 100 )
            {
                return profits[5];
            }
        }



        // Only one battery exists at a time: if the player holds one or one lies on the ground,
        // this drop is skipped and the count starts again. A count that a fixed drop pushed past
        // the threshold drops the battery on the next spawn.
        if (enemyAccumCount >= profitAccumCount)
        {
            if (player1.GetComponent<PlayerController>().BatteryExist() || batteryExists())
            {
                enemyAccumCount = 0;
                return null;
            }
            AccumAdded++;
            Debug.Log("Add Profit");
            enemyAccumCount = 0;
          
            return profits[0];
        }

        // The test is equality. If armor is 50 or more when the count hits 14, nothing drops, and
        // at the next spawn the count of 15 wraps to 0 above. After a drop the threshold is
        // rerolled to 15 to 26.
        if (enemyArmCount == profitArmCount && PlayerController.Armor < 50)
        {
            Debug.Log("Add Profit");
            enemyArmCount = 0;
            profitArmCount = Random.Range(15,27);
            return profits[1];
        }

        if(profitHealphCount == enemyHealphCount && PlayerController.Healfh < 50)
        {
            Debug.Log("Add Profit");
            enemyHealphCount = 0;
            // The next health threshold is 25 to 34, since the max is exclusive.
            profitHealphCount = Random.Range(25,35);
            return profits[2];
        }

        // Level 0 only: every tenth spawn, unless an earlier rule took that spawn.
        if (profitEnemyRemontCount == profitRemontCount && scene_count ==0)
        {
            profitEnemyRemontCount = 0;
            return profits[3];
        }



        return null;
    }

    /// <summary>
    /// A totem calls this on its second battery. The battery threshold grows by twice the new wave
    /// number, so 10 becomes 12 at wave 1 and 16 at wave 2.
    /// </summary>
    public void StartVolna()
    {
        VolnaEnabled = true;
        Volna++;
        profitAccumCount += Volna *2;
    }

    /// <summary>
    /// Stops new spawns and restarts the battery count; enemies already spawned remain.
    /// </summary>
    public void StopVolna()
    {
        VolnaEnabled = false;
        enemyAccumCount = 0;
    }



    /// <summary>
    /// True if any active object tagged Battery is in the scene.
    /// </summary>
    private bool batteryExists() {

        GameObject[] batteries = GameObject.FindGameObjectsWithTag("Battery");

        if (batteries.Length > 0) {
            
            return true;
        }

        return false;
    }

    public bool GetVolnaState()
    {
        return VolnaEnabled;
    }

    /// <summary>
    /// Waits 15 seconds of scaled time, then restores timeScale so the loaded menu is not frozen.
    /// </summary>
    IEnumerator endGame()
    {
        yield return new WaitForSeconds(15f);
        Time.timeScale = 1f;
        SceneManager.LoadScene("SceneMenu");
    }



}
