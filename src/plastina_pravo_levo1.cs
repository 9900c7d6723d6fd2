using UnityEngine;

/// <summary>
/// Waits until the player lands on it (mojno), then moves right by razbros and back at speed.
/// </summary>
public class plastina_pravo_levo1 : MonoBehaviour {

	public bool mojno;
	public float speed = 2f;
	public float razbros = 4f;
	float nachX;
	bool vpravo = true;

	void Start () {
		nachX = transform.position.x;
	}

	void Update () {
		if (mojno) {
			if (transform.position.x > nachX + razbros) {
				vpravo = false;
			} else if (transform.position.x < nachX) {
				vpravo = true;
			}
			if (vpravo) {
				transform.position = transform.position + Vector3.right * speed * Time.deltaTime;
			} else {
				transform.position = transform.position - Vector3.right * speed * Time.deltaTime;
			}
		}
	}
}
