/*
 * Pushes any riba_zubi-tagged object that collides with this one with a force of (0, 600, -600),
 * sending it upward and toward negative z.
 */
using UnityEngine;

public class bossKamni_vbok : MonoBehaviour {

	void OnCollisionEnter(Collision collision){
		if (collision.transform.tag == "riba_zubi") {
			collision.transform.GetComponent<Rigidbody> ().AddForce (new Vector3(0f,600f,-600f));
		}
	}
}
