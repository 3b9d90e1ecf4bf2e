/*
 * Projectile pushed along its forward axis every physics step. It destroys itself on hitting
 * anything not tagged Enemy or Player and not on layer 8, but only after kastilDel has set
 * kastilDelete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bullet : MonoBehaviour {
    public float speed = 9.0f;
    private Rigidbody rb;
    private int weapointType;
    private bool kastilDelete;
	// Use this for initialization
	void Start () {
        rb = GetComponent<Rigidbody>();
        StartCoroutine(kastilDel());
    }
	
	// FixedUpdate is called once per physics step
	void FixedUpdate () {
        // Force is added every step, so the speed keeps rising unless drag limits it.
        rb.AddForce(transform.forward * speed);
	}

    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag !="Enemy" && collision.gameObject.tag!= "Player" && collision.gameObject.layer!=8 && kastilDelete)
        {
            Destroy(gameObject);
        }
    }
    public void setWeapoint(int weapointType)
    {
        this.weapointType = weapointType;
    }
    public int getWeapoint()
    {
        return weapointType;
    }
    /// <summary>
    /// Until these 0.03 seconds pass, collisions never destroy the bullet.
    /// </summary>
    IEnumerator kastilDel()
    {
        yield return new WaitForSeconds(0.03f);
        kastilDelete = true;
    }
}
