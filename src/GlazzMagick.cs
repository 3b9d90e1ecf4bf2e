using UnityEngine;

/// <summary>
/// Attached to the attack effect; any player entering its trigger takes damage.
/// </summary>
public class GlazzMagick : MonoBehaviour
{
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            other.gameObject.GetComponent<PlayerController>().SetDamage();
        }
    }


}
