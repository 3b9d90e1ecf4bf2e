using UnityEngine;

public class CFX2_AutoRotate : MonoBehaviour
{
    public Vector3 speed = new Vector3(0f, 40f, 0f);
	
	// Update is called once per frame
    void Update ()
    {
        // Speed is in degrees per second on each axis. The default spins 40 degrees per second
        // around Y.
        transform.Rotate(speed * Time.deltaTime);
    }
}
