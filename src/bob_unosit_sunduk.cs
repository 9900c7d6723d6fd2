/*
 * Plays the player carrying a chest away. Start hides two panels, finds the player clone and sets
 * its carry animation flag. After one second the chest is parented once under a nested child of
 * the player and GoGoBob is disabled. The player is then run forward along its local z at 3 units
 * per second every frame.
 */
using UnityEngine;

public class bob_unosit_sunduk : MonoBehaviour {

	Transform bob;
	public Transform sunduk;

	public GameObject pan1;
	public GameObject pan2;

	bool zakreplenie;
	float ojd1 = 1f;

	void Start () {
		pan1.SetActive (false);
		pan2.SetActive (false);
		bob = GameObject.Find ("AngryBob(Clone)").transform;
		bob.GetComponent<Animator> ().SetBool ("nesetYascik", true);
	}

	void Update () {
		ojd1 -= Time.deltaTime;
		if (ojd1 < 0) {
			// zakreplenie makes the reparenting and the GoGoBob disable happen only on the first
			// frame after the delay.
			if (!zakreplenie) {
				sunduk.parent = bob.GetChild (2).GetChild (0).GetChild (2).GetChild (0);
				bob.GetComponent<GoGoBob> ().enabled = false;
				zakreplenie = true;
			}
			bob.GetComponent<Animator> ().SetFloat ("beg",1f);
			bob.Translate(0,0,3f*Time.deltaTime);
		}
	}
}
