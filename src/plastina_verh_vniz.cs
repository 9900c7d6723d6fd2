/*
 * Moves the plate vertically each frame by speed units per second; 0 keeps it still.
 */
using UnityEngine;

public class plastina_verh_vniz : MonoBehaviour {

	public float speed;		// задается chainGo: -2 вниз, 2 вверх

	void Update () {
		transform.position = transform.position + Vector3.up * speed * Time.deltaTime;
	}
}
