/*
 * Flies the menu camera between planet objects and loads a game scene on arrival. idScene picks
 * the route: 0 waits for StartGame, 1 starts at planet1 and passes camPoint on the way to planet2,
 * and 2 starts at planet2 and passes camPoint on the way to planet3. While move is set, Update
 * moves toward point and turns toward pointRotate; otherwise mouse movement slowly turns the
 * camera. Arriving within 20 units of the final planet stops both and loads the scene two seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;


public class MenuPlanets : MonoBehaviour {

    public GameObject camPoint;
    public GameObject planet1;
    public GameObject planet2;
    public GameObject planet3;

    public GameObject canvasText;

    [Range(0, 100)]
    public float speed;

    bool move = false;
    GameObject point;
    GameObject pointRotate;

    public int idScene;
    /// <summary>
    /// Cleared on arrival so the mouse no longer turns the camera while the next scene loads.
    /// </summary>
    private bool mouseMoved = true;
    private float mousePosX;

    public GameObject point1;
    public GameObject point2;

    public Texture2D textureCursor;
    // Use this for initialization
    void Start () {
        Cursor.SetCursor (textureCursor, Vector2.zero, CursorMode.Auto);
        mousePosX = Input.mousePosition.x;

        

        if (idScene == 1)
        {
            transform.position = planet1.transform.position;
            MoveToFirstPlanet(camPoint);
            // Overrides the camPoint look target set just above, so the camera keeps facing
            // planet1 while it pulls away.
            pointRotate = planet1;
        }

        if (idScene == 2)
        {
            transform.position = planet2.transform.position;
            MoveToFirstPlanet(camPoint);
            pointRotate = planet2;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (move == true)
        {
            // MoveTowards never overshoots, so the camera lands exactly on point and the checks
            // for a distance of 0 below can match.
            transform.position = Vector3.MoveTowards(transform.position, point.transform.position, speed * Time.deltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(pointRotate.transform.position - transform.position), 1f * Time.deltaTime);

            if (idScene == 0)
            {
                if (Vector3.Distance(transform.position, point.transform.position) < 20f && point == planet1)
                {
                    move = false;
                    mouseMoved = false;
                   

                    StartCoroutine(deelayText("CatScene"));
                }
                
            }
            if (idScene == 1)
            {
                // Reaching camPoint switches the target to planet2 and sets move again.
                if (Vector3.Distance(transform.position, point.transform.position) == 0 && point == camPoint)
                {
                    move = false;
                    MoveToFirstPlanet(planet2);

                }
                if (Vector3.Distance(transform.position, point.transform.position) < 20f && point == planet2)
                {
                    move = false;
                    mouseMoved = false;

                    StartCoroutine(deelayText("island scene"));
                }
            }

            if (idScene == 2)
            {
                if (Vector3.Distance(transform.position, point.transform.position) == 0 && point == camPoint)
                {
                    move = false;
                    MoveToFirstPlanet(planet3);
                }
                if (Vector3.Distance(transform.position, point.transform.position) < 20f && point == planet3)
                {
                    move = false;
                    mouseMoved = false;

                    StartCoroutine(deelayText("Example"));
                }
            }

        }
        else
        {
            if (mouseMoved)
            MouseCamRotate();
        }
	}

    void MouseCamRotate()
    {
        // Turns only on frames where the mouse x changed: toward point1 when it moved left, toward
        // point2 when it moved right, at a slow rate of 0.1 per second.
        if (mousePosX != Input.mousePosition.x)
        {
            if (mousePosX > Input.mousePosition.x)
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(point1.transform.position - transform.position), 0.1f * Time.deltaTime);
            }
            if (mousePosX < Input.mousePosition.x)
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(point2.transform.position - transform.position), 0.1f * Time.deltaTime);
            }
            mousePosX = Input.mousePosition.x;
        }
    }


    public void StartGame()
    {
        MoveToFirstPlanet(planet1);
    }

    /// <summary>
    /// Ids 1 and 2 fly to planet2 and planet3; any other id does nothing.
    /// </summary>
    public void ContinueGame(int id)
    {
        if (id == 1)
        {
            MoveToFirstPlanet(planet2);
        }
        if (id == 2)
        {
            MoveToFirstPlanet(planet3);
        }
    }

    public void MoveToFirstPlanet(GameObject planet)
    {
        point = planet;
        pointRotate = planet;
        move = true;
    }

    /// <summary>
    /// Shows canvasText after 1 s, then loads the scene 1 s later.
    /// </summary>
    IEnumerator deelayText(string sceneName)
    {
        yield return new WaitForSeconds(1f);
        canvasText.SetActive(true);

        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(sceneName);
    }
}
