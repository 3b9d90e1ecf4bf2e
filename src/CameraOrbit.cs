/*
 * Logs the name of each object that collides with this one; its other fields are set in the
 * Inspector.
 */
using UnityEngine;

public class CameraOrbit : MonoBehaviour {
    public Transform playerPosition;
    public float speedRotate = 15.0f;
    public float moveSpeed = 10.0f;
    private bool isPresed;
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter(Collision info)
    {
        Debug.Log("Cpllision"+info.transform.name);
    }
}
