/*
 * Sets the brightness of a child named light from the live particle count of this object's
 * ParticleEmitter, so the glow fades as the particles die out.
 */
using UnityEngine;

public class SU_LaserImpact : MonoBehaviour {
	public Transform _cacheLight;

	void Start() {
		if(transform.Find("light") != null) {
			_cacheLight = transform.Find("light");
			_cacheLight.GetComponent<Light>().intensity = 1.0f;
			_cacheLight.transform.Translate(Vector3.up * 5, Space.Self);
		} else {
			Debug.LogWarning("Missing required child light. Impact light effect won't be visible");
		}
	}

	void Update() {
		if(_cacheLight != null) {
			// For example, 25 particles give intensity 0.5 and 50 give 1.0.
			_cacheLight.GetComponent<Light>().intensity = transform.GetComponent<ParticleEmitter>().particleCount / 50.0f;
		}
	}
}
