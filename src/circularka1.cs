/*
 * Spins the object about its local x axis at 220 degrees per second.
 */
using UnityEngine;

public class circularka1 : MonoBehaviour {

	void Update () {
			transform.Rotate (220f*Time.deltaTime, 0f, 0f);
	}
}
