using UnityEngine;

/// <summary>
/// Drives the material's _Amount from 0 up to 1.5 and wraps back to 0. At the default speed of 0.1,
/// one cycle takes 15 seconds.
/// </summary>
public class Timed : MonoBehaviour {
    public Material m_Mat;
    public float m_fTime;
    public float m_fDestruktionSpeed = 0.1f;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        m_fTime += Time.deltaTime * m_fDestruktionSpeed;
        if (m_fTime >= 1.5f)
        {
            m_fTime = 0.0f;
        }

        m_Mat.SetFloat("_Amount", m_fTime);
	}
}
