/*
 * Drives a player character once per frame. Each Update reads the CnControls axes and the "Jump"
 * button, moves the transform in X/Z, pins its height to a per-level value chosen by scene_count,
 * and sets the Animator "State" float. While shutAnim is set, the character turns toward
 * scene.GetEnemyTarget() and runs a fire-and-recoil cycle through cadrShute. The static Healfh,
 * Armor, shut, shutAnim, pizdik and enemys are shared with other code. Trigger pickups change
 * health, armor, the battery and the active weapon, and coroutines time the teleport, the pizdik
 * effect, the armor shield and two cooldown counters shown through UIControl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CnControls;

public class PlayerController : MonoBehaviour {
    /// <summary>
    /// Shared health value, kept between 0 and 100 by AddHealph. Each unshielded hit in SetDamage
    /// takes 2, and Update calls scene.GameOver on every frame it is at or below 0.
    /// </summary>
    public static float Healfh = 100;
    public static float Armor = 100;
    public GameObject NeonEffect;
    public Material[] materialNeon;
    public UIControl controllUI;
    public static float Remont;
    public bool armorActiv;
    /// <summary>
    /// Hits taken while the shield is up. armorVisible ends the shield once its 0.7 s tick count
    /// reaches this value; StartTeleport and the end of the shield reset it to 0.
    /// </summary>
    public int countStrike;
    public int countStrikeGod;
    public Animator armorAnimator;
    public GameObject lightArmor;
    Animator animatorTarget;
    private bool battery;
    public GameObject cameraPivot;
    public float moveSpeed = 0.5f;
    public float rotationSpeed = 5f;
    public GameObject rightRuka;
    public float speedRotate = 35;
    Vector3 targetRotate;
    Ray r;
    RaycastHit info;
    bool isPresedLeftMouse;
    bool rotateToEnemy;
    GameObject enemy;
    public GameObject bullet;
    public GameObject gun;
    public GameObject gunObject;
    public Transform posCube;
    public GameObject particleShut;
    /// <summary>
    /// Recoil phase of the arm: 0 means ready to fire, -1 means moving to the recoil pose, and -2
    /// means returning to the rest pose.
    /// </summary>
    public int cadrShute;
    GameObject bulletCreator;
    public Camera cameraObject;
    /// <summary>
    /// Set by mouseControll while the button is held, and cleared in Update only when the button is
    /// up and cadrShute is back at 0, so a started recoil always finishes.
    /// </summary>
    public static bool shutAnim;
    public static bool shut;
    Vector3 oldPoint;
    GameObject enemyTarget;
    /// <summary>
    /// Enemies currently inside this object's trigger. OnTriggerEnter adds them and OnTriggerExit
    /// removes them; Start replaces the dictionary on each load.
    /// </summary>
    public static Dictionary<GameObject, bool> enemys;
    bool[] keyControl = new bool[4];
    public Transform[] leftRight;
    /// <summary>
    /// Teleport cooldown from 0 to 180. StartTeleport sets it to 0 and schetchikTeleport adds 1 per
    /// second, so a full recharge takes about 180 s.
    /// </summary>
    float teleportValue = 180;
    /// <summary>
    /// Cooldown for StartPizdick from 0 to 300. schetchikBabah adds 1 every 0.1 s, so a full
    /// recharge takes about 30 s plus frame delays.
    /// </summary>
    float BabahValue = 300;
    public float speedShot;
    public GameObject batteryObject;
    public ProgressBar.ProgressBarBehaviour progressBar;
    public GameObject progressBarObject;
    public ProgressBar.ProgressBarBehaviour progressBarArmor;
    public GameObject progressBarArmorObject;
    /// <summary>
    /// Flips between -0.01 and 0.01 each frame, so the bars get slightly different values on
    /// alternate frames. With Healfh at 100, the bar gets 99.99 and then 100.01.
    /// </summary>
    float kostildorprogress = -0.01f;
    public Scene scene;
    public SkinnedMeshRenderer meshRender;
    public GameObject teleportParticle;
    bool teleportStart;
    bool schetchikTeleportEnable;
    bool teleportCam;
    public static bool pizdik;
    bool pizdekDeadEnemy;
    public GameObject pizdickObject;
    bool schetchikBabahEnable;
    Rigidbody rigidbod;
    AudioSource audioStep;
    /// <summary>
    /// Level index from scene.GetSceneCount(). Only 0, 1 and 2 select ground heights and teleport
    /// points; any other value leaves those positions unchanged.
    /// </summary>
    int scene_count;
    bool SceneManag = true;
    bool fakeShot;
    /// <summary>
    /// Frames left before the first shot of a standing burst.
    /// </summary>
    int dellayShot;
    CnInputManager cncInput;
    void Start () {
        // The statics outlive any one instance, so they are reset here on every load instead of
        // keeping values from a previous run.
        oldPoint = transform.position;
        targetRotate = transform.position;
        animatorTarget = transform.GetComponent<Animator>();
        enemys = new Dictionary<GameObject, bool>();
        teleportValue = 180;
        Healfh = 100;
        Armor = 100;
        Remont = 0;
        pizdik = false;
        progressBar.Value = 100;
        progressBarArmor.Value = 100;
        scene_count = scene.GetSceneCount();
        rigidbod = GetComponent<Rigidbody>();
        audioStep = GetComponent<AudioSource>();
    }

    void Update () {
        AnimationControl();
        // Velocity is cleared every frame so physics leaves no drift; all movement goes through
        // transform.position below.
        rigidbod.velocity = new Vector3(0, 0, 0);
        mouseControll();
        progressBarArmor.Value = Armor + kostildorprogress;
        progressBar.Value = Healfh +  kostildorprogress;
        if (kostildorprogress == -0.01f)
        {
            kostildorprogress = 0.01f;
        }
        else
        {
            kostildorprogress = -0.01f;
        }
        if(Healfh <= 0 && SceneManag)
        {
            scene.GameOver();
        }
        // Aiming and firing block. shutAnim was set by mouseControll just above, so it can act on
        // the same frame the button goes down.
        if (shutAnim){
            // Standing still uses one gun pose and State 7, while moving uses another. The 3-frame
            // delay is armed only when the last State was idle (0). In that case frame 1 sets 3
            // and counts down to 2, frames 2 and 3 bring it to 0, and the shot fires on frame 4.
            if (GetKeyControls(0) == 0 && GetKeyControls(1) == 0)
            {
                posCube.transform.localPosition = new Vector3(-0.163f, 0.937f, 0.461f);
                posCube.transform.localRotation = Quaternion.Euler(-246.028f, 369.298f, 267.443f);
                if(animatorTarget.GetFloat("State") == 0)
                {
                    dellayShot = 3;
                }
                animatorTarget.SetFloat("State", 7);
                
            }
            else
            {
                posCube.transform.localPosition = new Vector3(-0.242f, 1.093f, 0.093f);
                posCube.transform.localRotation = Quaternion.Euler(-268.669f, 320.361f, 218.719f);
                
                dellayShot = 0;
            }

            GameObject enemyTarget = scene.GetEnemyTarget();
            if (enemyTarget != null)
            {

                // The aim point takes the enemy's X/Z and the level's ground height. If
                // scene_count is not 0 to 2, it stays at the world origin.
                Vector3 targetRotateEnemy = new Vector3(0, 0, 0);
                if (scene_count == 0)
                {
                    targetRotateEnemy = new Vector3(enemyTarget.transform.position.x, -2.499963f, enemyTarget.transform.position.z);
                }
                if (scene_count == 1)
                {

                    targetRotateEnemy = new Vector3(enemyTarget.transform.position.x, 0f, enemyTarget.transform.position.z);
                }
                if (scene_count == 2)
                {
                    targetRotateEnemy = new Vector3(enemyTarget.transform.position.x, 2.499963f, enemyTarget.transform.position.z);
                }
                // Each frame covers rotationSpeed × deltaTime of the remaining turn. With 5 and
                // 0.02 s, that is 10% per frame.
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetRotateEnemy - transform.position), rotationSpeed * Time.deltaTime);
            }
            // Read every frame so a weapon switched by a pickup (gunObject reassigned) takes
            // effect at once.
            speedShot = gunObject.GetComponent<Weapons>().getSpeedShot();
            if (dellayShot == 0)
            {
                if (!shut && cadrShute == 0)
                {
                    shutAnim = false;
                }
                else
                {
                    // Shut() is called once per cycle. The exact == 0 checks work because
                    // MoveTowards returns the target itself once it is within one step. The two
                    // legs are about 0.253 units each, so one cycle from the rest pose takes about
                    // 0.505 / speedShot seconds; with speedShot 1, that is roughly 0.5 s per shot.
                    if (cadrShute == 0)
                    {
                        gunObject.GetComponent<Weapons>().Shut();
                        cadrShute = -1;
                    }
                    if (cadrShute == -1)
                    {
                        rightRuka.transform.localPosition = Vector3.MoveTowards(rightRuka.transform.localPosition, new Vector3(0.234f, 0.356f, 0.075f), Time.deltaTime * speedShot);
                        if (Vector3.Distance(rightRuka.transform.localPosition, new Vector3(0.234f, 0.356f, 0.075f)) == 0)
                        {
                            cadrShute = -2;
                        }
                    }
                    if (cadrShute == -2)
                    {
                        rightRuka.transform.localPosition = Vector3.MoveTowards(rightRuka.transform.localPosition, new Vector3(0f, 0.2971752f, 0), Time.deltaTime * speedShot);
                        if (Vector3.Distance(rightRuka.transform.localPosition, new Vector3(0f, 0.2971752f, 0)) == 0)
                        {
                            cadrShute = 0;
                        }
                    }
                }
            }
            else
            {
                dellayShot -= 1;
            }


        }

        

        // Movement is the axis value × deltaTime × -1, so full input moves 1 unit per second
        // toward negative world X or Z. With Horizontal 1 and a deltaTime of 0.02, x drops by
        // 0.02.
        float moveX = transform.position.x + GetKeyControls(0) * Time.deltaTime * -1f;
        transform.position = new Vector3(moveX, transform.position.y, transform.position.z + GetKeyControls(1) * Time.deltaTime * -1f);

        // A point one input step ahead of the already moved position, used only as the look target
        // for turning while not shooting.
        Vector3 LerpVector = new Vector3(transform.position.x + CnInputManager.GetAxis("Horizontal") * Time.deltaTime * -1f, transform.position.y, transform.position.z + CnInputManager.GetAxis("Vertical") * Time.deltaTime * -1f);
            


        if (!shutAnim){
            animatorTarget.SetFloat("State", 1f);
            transform.rotation = new Quaternion(transform.rotation.x, Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(LerpVector - transform.position), rotationSpeed * Time.deltaTime).y, transform.rotation.z, Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(LerpVector - transform.position), rotationSpeed * Time.deltaTime).w);

        }
        // The height is forced after the move, so only X/Z input ever changes position.
        if (scene_count == 0)
        {
            transform.position = new Vector3(transform.position.x, -2.48513f, transform.position.z);
        }
        if (scene_count == 1)
        {
            transform.position = new Vector3(transform.position.x, 0.002f, transform.position.z);
        }
        if (scene_count == 2)
        {
            transform.position = new Vector3(transform.position.x, 2.398f, transform.position.z);
        }
        // Idle frames write State 0, which the firing block tests on the next frame to arm the
        // shot delay.
        if (shutAnim == false && GetKeyControls(0) == 0 && GetKeyControls(1) == 0)
        {
            animatorTarget.SetFloat("State", 0f);
            fakeShot = true;
        }
        // A mouse ray from the camera. On a hit within 50 units, targetRotate becomes the hit
        // point at the level's ground height.
        r = cameraObject.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(r, out info, 50))
        {
            if (scene_count == 0)
            {
                targetRotate = new Vector3(info.point.x, -2.499963f, info.point.z);
            }
            if (scene_count == 1)
            {
                targetRotate = new Vector3(info.point.x, 0f, info.point.z);
            }
            if (scene_count == 2)
            {
                targetRotate = new Vector3(info.point.x, 2.499963f, info.point.z);
            }
            
        }


        gunObject.transform.position = posCube.transform.position;

        // Negating all four components of a quaternion gives the same orientation, so the gun
        // takes posCube's rotation.
        gunObject.transform.rotation = new Quaternion(-posCube.transform.rotation.x, -posCube.transform.rotation.y, -posCube.transform.rotation.z, -posCube.transform.rotation.w);

        if (teleportStart == false)
        {
            // During pizdik the pivot adds up to ±0.2 in X and Z to its own position each frame,
            // so it wanders cumulatively. It snaps back to the player once pizdik is cleared.
            if(pizdik == false)
            {
                cameraPivot.transform.position = transform.position;
            }
            else
            {
                cameraPivot.transform.position = new Vector3(cameraPivot.transform.position.x + Random.Range(-0.2f, 0.2f), cameraPivot.transform.position.y, cameraPivot.transform.position.z + Random.Range(-0.2f, 0.2f));
            }
            
        }
        else
        {
            // After a teleport the camera glides at 6 units/s, so a 30-unit jump takes 5 s. The
            // teleport ends only once the camera has arrived and teleportEffect has cleared
            // teleportCam.
            if (Vector3.Distance(cameraPivot.transform.position, transform.position) > 0)
            {
                cameraPivot.transform.position = Vector3.MoveTowards(cameraPivot.transform.position, transform.position, 6 * Time.deltaTime);
            }
            else
            {
                if(cameraPivot.transform.position == transform.position && teleportCam == false)
                {
                    teleportStart = false;
                    teleportParticle.SetActive(false);

                }
            }
        }

        // Only one counter coroutine runs at a time. It clears the flag when done, so Update
        // restarts it on the next frame until the value is full.
        if (teleportValue < 180 && schetchikTeleportEnable == false)
        {
            schetchikTeleportEnable = true;
            StartCoroutine(schetchikTeleport());
        }

        if (BabahValue < 300 && schetchikBabahEnable == false)
        {
            schetchikBabahEnable = true;
            StartCoroutine(schetchikBabah());
        }
    }
    /// <summary>
    /// Chooses the moving-while-shooting State from the input sign and the yaw sector: 60–163,
    /// 163–254, 254–354, or 354–60 wrapping. State 1 is used when the input moves along the facing
    /// and State 2 when it moves against it. A yaw exactly on a boundary matches no branch and
    /// leaves State unchanged; for example, vertical input facing 100° gives State 6.
    /// </summary>
    void AnimationControl()
    {
        if (shutAnim == true)
        {
            // The vertical check runs first and the horizontal check second, so for diagonal input
            // the horizontal branch never overrides; it acts only when vertical is 0. Only the
            // sign of an axis counts, so analogue values below 1 in magnitude pick a direction too.
            if (GetKeyControls(1) != 0)
            {
                fakeShot = false;
                if (GetKeyControls(1) > 0)
                {
                    if (transform.rotation.eulerAngles.y > 60 && transform.rotation.eulerAngles.y < 163)
                    {
                        animatorTarget.SetFloat("State", 6f);
                        
                    }
                    else
                    {
                        if (transform.rotation.eulerAngles.y > 254 && transform.rotation.eulerAngles.y < 354)
                        {
                            animatorTarget.SetFloat("State", 5f);
                            
                        }
                        else
                        {
                            if (transform.rotation.eulerAngles.y > 163 && transform.rotation.eulerAngles.y < 254)
                            {
                                animatorTarget.SetFloat("State", 1f);
                                
                            }
                            else
                            {
                                if (transform.rotation.eulerAngles.y > 354 || transform.rotation.eulerAngles.y < 60)
                                {
                                    animatorTarget.SetFloat("State", 2f);
                                    
                                }
                            }
                        }
                    }
                }

                else
                {

                    if (transform.rotation.eulerAngles.y > 60 && transform.rotation.eulerAngles.y < 163)
                    {
                        animatorTarget.SetFloat("State", 5f);
                        
                    }
                    else
                    {
                        if (transform.rotation.eulerAngles.y > 254 && transform.rotation.eulerAngles.y < 354)
                        {
                            animatorTarget.SetFloat("State", 6f);
                            
                        }
                        else
                        {
                            if (transform.rotation.eulerAngles.y > 163 && transform.rotation.eulerAngles.y < 254)
                            {
                                animatorTarget.SetFloat("State", 2f);

                            }
                            else
                            {
                                if (transform.rotation.eulerAngles.y > 354 || transform.rotation.eulerAngles.y < 60)
                                {
                                    animatorTarget.SetFloat("State", 1f);
                                    
                                }
                            }
                        }
                    }



                    }

                }
            

            if (GetKeyControls(0) < 0)
            {
                fakeShot = false;
                if (GetKeyControls(1) == 0)
                {

                    if(transform.rotation.eulerAngles.y > 60 && transform.rotation.eulerAngles.y < 163)
                    {
                        animatorTarget.SetFloat("State", 1f);
                        
                    }
                    else
                    {
                        if (transform.rotation.eulerAngles.y > 254 && transform.rotation.eulerAngles.y < 354)
                        {
                            animatorTarget.SetFloat("State", 2f);
                           
                        }
                        else
                        {
                            if (transform.rotation.eulerAngles.y > 163 && transform.rotation.eulerAngles.y < 254)
                            {
                                animatorTarget.SetFloat("State", 6f);
                               
                            }
                            else
                            {
                                if (transform.rotation.eulerAngles.y > 354 || transform.rotation.eulerAngles.y < 60)
                                {
                                    animatorTarget.SetFloat("State", 5f);
                                    
                                }
                            }
                        }
                    }

                }
            }
            else
            {
                if (GetKeyControls(0) > 0)
                {
                    fakeShot = false;
                    if (GetKeyControls(1) == 0)
                    {
                        if (transform.rotation.eulerAngles.y > 60 && transform.rotation.eulerAngles.y < 163)
                        {
                            animatorTarget.SetFloat("State", 2f);
                            
                        }
                        else
                        {
                            if (transform.rotation.eulerAngles.y > 254 && transform.rotation.eulerAngles.y < 354)
                            {
                                animatorTarget.SetFloat("State", 1f);
                               
                            }
                            else
                            {
                                if (transform.rotation.eulerAngles.y > 163 && transform.rotation.eulerAngles.y < 254)
                                {
                                    animatorTarget.SetFloat("State", 5f);
                                    
                                }
                                else
                                {
                                    if (transform.rotation.eulerAngles.y > 354 || transform.rotation.eulerAngles.y < 60)
                                    {
                                        animatorTarget.SetFloat("State", 6f);
                                       
                                    }
                                }
                            }
                        }
                    }
                
                }
            }
            
            
        }
    }
    /// <summary>
    /// Restarts the AudioSource's clip from the beginning on each call.
    /// </summary>
    void StepAudio()
    {
        audioStep.Play();
    }
    /// <summary>
    /// Shows the effect object, starts its timeline and sets BabahValue to 0, which makes the next
    /// Update start the recharge counter.
    /// </summary>
    public void StartPizdick() {
        pizdickObject.SetActive(true);
        StartCoroutine(babahEffect());
        BabahValue = 0;
    }
    /// <summary>
    /// Hides the player for the jump, blocks damage while teleportStart is set and starts the 180 s
    /// cooldown. The camera stops following instantly and glides over in Update.
    /// </summary>
    public void StartTeleport() {

        teleportParticle.SetActive(true);
        teleportStart = true;
        countStrike = 0;
        teleportCam = true;
        StartCoroutine(teleportEffect());
        teleportValue = 0;
        controllUI.SetTeleportProgress(true, 0);
    }
    /// <summary>
    /// Axis 0 is horizontal and axis 1 is vertical; any other index returns 0.
    /// </summary>
    float GetKeyControls(int Axis)
    {

        if (Axis == 0) // Влево и вправо
        {

            return CnInputManager.GetAxis("Horizontal");




        }
        else
        {
            if (Axis == 1)
            {

                return CnInputManager.GetAxis("Vertical");


            }
        }
        return 0;
    }
    void mouseControll()
    {

        // Latches the button state between its down and up events.
        if (CnInputManager.GetButtonDown("Jump"))
        {
            isPresedLeftMouse = true;
        }
         if (CnInputManager.GetButtonUp("Jump"))
        {
            isPresedLeftMouse = false;
        }
        if (isPresedLeftMouse == true)
        {
            shut = true;
            shutAnim = true;
        }
        else
        {
            shut = false;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Enemy"))
        {
            // The ContainsKey guard keeps a second enter event for the same enemy from throwing on
            // Add.
            if(enemys.ContainsKey(other.gameObject) == false)
            {
                
            
                enemys.Add(other.gameObject, true);
            }
            
        }
        if (other.gameObject.CompareTag("Battery"))
        {
            
            // A battery is taken only when none is carried; otherwise the pickup stays in the
            // scene.
            if (battery == false)
            {
                BatteryAdd();
                 Destroy(other.gameObject);
            }
            
        }
        // Health and armor pickups are always destroyed, even when the value is already at 100.
        if (other.gameObject.CompareTag("aptechka"))
        {
            AddHealph();
            Destroy(other.gameObject);
            StartCoroutine(neonVisible(1));
        }
        if (other.gameObject.CompareTag("ArmAccum"))
        {
            AddArmor();
            Destroy(other.gameObject);
            StartCoroutine(neonVisible(0));
        }
        if (other.gameObject.CompareTag("KeyGenerator"))
        {
           
            Destroy(other.gameObject);
            StartCoroutine(neonVisible(2));
            scene.SetRemontCount(scene.GetRemontGeneratorCount() + 10);
        }
        if (other.gameObject.CompareTag("automat"))
        {
            controllUI.SetWeapointsActiv(1, true);
            controllUI.SetWeapointId(1);
            
            // scene.GetArmor() must return at least three weapon objects. Index 1 is enabled here
            // and index 2 by the other weapon pickup, and the enabled one becomes gunObject.
            GameObject[] armorObject = scene.GetArmor();
            
            armorObject[0].SetActive(false);
            armorObject[1].SetActive(true);
            armorObject[2].SetActive(false);
            gunObject = armorObject[1];
            
            Destroy(other.gameObject);
            
        }
        if (other.gameObject.CompareTag("reilgun"))
        {
            controllUI.SetWeapointsActiv(2, true);
            controllUI.SetWeapointId(2);
            
            GameObject[] armorObject = scene.GetArmor();
           
            armorObject[0].SetActive(false);
            armorObject[1].SetActive(false);
            armorObject[2].SetActive(true);
            gunObject = armorObject[2];
           
            Destroy(other.gameObject);
        }
    }
    /// <summary>
    /// Adds 20 capped at 100: 75 becomes 95, and 85 becomes 100.
    /// </summary>
    void AddHealph()
    {
        if(Healfh < 80)
        {
            Healfh += 20;
        }
        else
        {
            Healfh = 100;
        }
    }
    void AddArmor()
    {
        if (Armor < 80)
        {
            Armor += 20;
        }
        else
        {
            Armor = 100;
        }
    }
    /// <summary>
    /// Dictionary.Remove returns false for a missing key, so exiting an unregistered enemy does
    /// nothing.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            
            enemys.Remove(other.gameObject);
        }
    }
    public void BatteryAdd()
    {
        battery = true;
        batteryObject.SetActive(true);
    }
    /// <summary>
    /// Hands over the carried battery once: the first call returns true and clears it, and later
    /// calls return false until BatteryAdd runs again.
    /// </summary>
    public bool getBattery()
    {
        if(battery == true)
        {
            battery = false;
            batteryObject.SetActive(false);
            return true;
        }
        else
        {
            return false;
        }
        
    }
    public bool BatteryExist()
    {
        return battery;
    }
    /// <summary>
    /// Armor takes each hit first, 2 points at a time. Starting from 100, the first 50 hits go to
    /// armor and later ones to health. The first armored hit raises the shield, and further hits
    /// while it is up only count toward keeping it raised.
    /// </summary>
    public void SetDamage() {

        if (!teleportStart)
        {

            if (Armor > 0)
            {
                if (armorActiv == true)
                {
                    countStrike++;
                }
                else { 
                
                    StartCoroutine(armorVisible());
                }
                Armor -= 2f;
            }
            else
            {
                Healfh -= 2;
            }
        }
    }
    /// <summary>
    /// The mesh is hidden after 0.5 s and moved 0.2 s later to a fixed X/Z for the level. It is
    /// shown again, and teleportCam clears 0.2 s after that, about 0.9 s in total.
    /// </summary>
    IEnumerator teleportEffect() {
        yield return new WaitForSeconds(0.5f);
        meshRender.enabled = false;
        yield return new WaitForSeconds(0.2f);
        if(scene_count == 0)
        {
            transform.position = new Vector3(140.8195f, transform.position.y, 134.9413f);
        }
        if(scene_count == 1)
        {
            transform.position = new Vector3(53.89288f, transform.position.y, 36.90652f);
           
        }
        if (scene_count == 2)
        {
            transform.position = new Vector3(111.7583f, transform.position.y, 143.4203f);
        }

        meshRender.enabled = true;
        yield return new WaitForSeconds(0.2f);
        teleportCam = false;
    }
    /// <summary>
    /// Timeline: pizdik turns on at 0.25 s, pizdekDeadEnemy at 1.0 s, and both turn off with the
    /// object at 2.8 s.
    /// </summary>
    IEnumerator babahEffect() {
        yield return new WaitForSeconds(0.25f);
        pizdik = true;
        yield return new WaitForSeconds(0.75f);
        pizdekDeadEnemy = true;
        yield return new WaitForSeconds(1.8f);
        pizdik = false;
        pizdekDeadEnemy = false;
        pizdickObject.SetActive(false);
    }
    /// <summary>
    /// The shield stays up while hits keep coming. Each 0.7 s tick is compared with the hit count.
    /// With 3 extra hits, it closes after the third tick (2.1 s) plus 0.3 s; with none, it closes
    /// after the first tick.
    /// </summary>
    IEnumerator armorVisible()
    {
        armorAnimator.SetFloat("Blend", 1);
        
        armorActiv = true;
        lightArmor.SetActive(true);
        countStrikeGod = 0;
        while (armorActiv == true)
        {
           
           
                yield return new WaitForSeconds(0.7f);
                countStrikeGod++;
                if (countStrikeGod >= countStrike || Armor <= 0)
                {
                    
                    armorAnimator.SetFloat("Blend", 2);
                    yield return new WaitForSeconds(0.3f);
                    armorAnimator.SetFloat("Blend", 0);
                    lightArmor.SetActive(false);
                    armorActiv = false;
                    countStrike = 0;




                }
        }


    }
    /// <summary>
    /// materialNeon needs at least three entries: index 0 for armor, 1 for health and 2 for the key
    /// generator. When calls overlap, the first one to finish hides the effect.
    /// </summary>
    IEnumerator neonVisible(int id) {
        NeonEffect.SetActive(true);
        NeonEffect.GetComponent<SkinnedMeshRenderer>().material = materialNeon[id];
        yield return new WaitForSeconds(0.5f);
        NeonEffect.SetActive(false);




    }
    IEnumerator schetchikTeleport()
    {
        yield return new WaitForSeconds(1f);
        teleportValue += 1;
        // The UI progress rises by 1 on every second step, so the 180 steps give 90 increments; at
        // the cap it is set to 100 with false.
        if (teleportValue % 2 == 0) {
            controllUI.SetTeleportProgress(true, controllUI.GetTeleportProgress() + 1);
        }
        if(teleportValue >= 180)
        {
            teleportValue = 180;
            controllUI.SetTeleportProgress(false, 100);
            
        }
        schetchikTeleportEnable = false;
    }
    IEnumerator schetchikBabah()
    {

        yield return new WaitForSeconds(0.1f);
        // The UI is reset to 0 on the first tick after StartPizdick. It then gains 1 every third
        // step, 100 increments in all over the 300 steps.
        if(BabahValue == 0) {
            controllUI.SetBabahProgress(true, 0);
        }
        BabahValue += 1;
        if(BabahValue % 3 == 0)
        {
            controllUI.SetBabahProgress(true, controllUI.GetBabahProgress() + 1);
        }
        if (BabahValue >= 300)
        {
            BabahValue = 300;
            controllUI.SetBabahProgress(false, 100);
        }
        schetchikBabahEnable = false;
    }
}
