/*
 * Totem that collects three batteries from the player. Each trigger entry by a Player-tagged
 * object whose PlayerController.getBattery() returns true raises the count. Update shows the
 * matching battery model, and the third battery calls BombComplete on the Scene component.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {
    [SerializeField]
    private GameObject[] battery;
    [SerializeField]
    private Light lamp;
    [SerializeField]
    private GameObject lampObject;
    [SerializeField]
    private Material materialGreen;
    [SerializeField]
    private GameObject[] glazzIlumination;
    [SerializeField]
    private ParticleSystem[] glazzIluminationParticle;
    [SerializeField]
    private GameObject particleLuch;
    public int idTotem;
    private int batteryCount;
    private Scene scene;

    // Use this for initialization
    void Start () {
        batteryCount = 0;
        battery[0].SetActive(false);
        battery[1].SetActive(false);
        battery[2].SetActive(false);
        // An object tagged sceneControl carrying a Scene component must exist when Start runs.
        scene = GameObject.FindGameObjectWithTag("sceneControl").GetComponent<Scene>();
    }
	
	// Update is called once per frame
	void Update () {
		// Only the newest battery is switched on here; earlier ones stay active because nothing
		// hides them. With a count of 2, battery[1] is enabled and battery[0] is already on.
		if(batteryCount>0)
        {
            battery[batteryCount - 1].SetActive(true);
        }
	}

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Collision "+other.gameObject.tag);
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("Collision Player");
            // The count check comes first, so getBattery is not called once three batteries are
            // in.
            if (batteryCount<3 && other.gameObject.GetComponent<PlayerController>().getBattery())
            {
                batteryCount++;
                // The count never passes 3, so BombComplete runs at most once.
                if (batteryCount == 3)
                {
                     scene.BombComplete();
                }
            }
        }
    }
}
