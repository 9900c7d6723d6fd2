/*
 * Projectile moving along local -x at 7.5 units/s. Its Rigidbody turns non-kinematic once 0.37 s
 * have passed, and any collision makes it kinematic and destroys it 0.1 s later.
 */
using UnityEngine;

public class guseneca_plevok : MonoBehaviour {

	float vklProverku = 0.37f;

	void Update () {
		if (vklProverku > 0f) {
			vklProverku -= Time.deltaTime;
		} else {
			GetComponent<Rigidbody> ().isKinematic = false;
			// Setting 10 s delays the next trip into this branch, so the switch is not repeated
			// every frame.
			vklProverku = 10f;
		}

		transform.Translate (-7.5f*Time.deltaTime,0f,0f);
	}

	void OnCollisionEnter(Collision other) {
		Destroy (gameObject, 0.1f);
		GetComponent<Rigidbody> ().isKinematic = true;
	}

}
