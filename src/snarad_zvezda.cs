using UnityEngine;

/// <summary>
/// The player's shot: flies along its own x axis and takes a life from the star boss or its decor
/// copy on a hit; it passes everything else.
/// </summary>
public class snarad_zvezda : MonoBehaviour {

	public float speed = 12f;
	bool popal;

	void Update () {
		transform.Translate (speed * Time.deltaTime, 0f, 0f);
	}

	void OnTriggerEnter(Collider other) {
		Rigidbody telo = other.attachedRigidbody;
		if (popal || telo == null) {
			return;
		}
		if (telo.GetComponent<boss_zvezda> () != null) {
			telo.GetComponent<boss_zvezda> ().MinusJiznZv ();
		} else if (telo.GetComponent<boss_zvezda_decor> () != null) {
			telo.GetComponent<boss_zvezda_decor> ().MinusJiznZv ();
		} else {
			return;
		}
		popal = true;
		Destroy (gameObject);
	}
}
