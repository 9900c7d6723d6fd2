/*
 * Runs a geyser cycle in three stages timed by ojidanie. Stage 1 waits and shows sparks in its
 * last 0.6 s. Stage 2 lasts 4 s: it raises the jet toward local y 30 and the lava toward y 16,
 * with the lava's child active. Stage 3 lasts 3 s and moves the lava toward 17.5. It then snaps
 * the jet back to y 4, hides the sparks and the lava child, and waits 1 s.
 */
using UnityEngine;

public class geizer1 : MonoBehaviour {

	Transform struya;
	Transform lava;
	GameObject iskri;
	/// <summary>
	/// This is only the first wait and is set per instance, so geysers can be out of step; later
	/// waits are fixed at 1 s.
	/// </summary>
	public float ojidanie;
	int stadiya = 1;

	void Start () {
		struya = transform.GetChild (0);
		lava = transform.GetChild (1);
		iskri = transform.GetChild (2).gameObject;
	}

	void Update () {
		ojidanie -= Time.deltaTime;
		if (stadiya == 1) {
			if (ojidanie < 0f) {
				stadiya = 2;
				ojidanie = 4f;
				lava.GetChild (0).gameObject.SetActive (true);
			} else if (ojidanie < 0.6f) {
				iskri.SetActive (true);
			}
		} else if (stadiya == 2) {
			if (ojidanie < 0f) {
				stadiya = 3;
				ojidanie = 3f;
			}
			// At 6.5 units/s from y 4, the jet covers the 26 units to 30 in 4 s.
			struya.localPosition = Vector3.MoveTowards (struya.localPosition, new Vector3 (0f, 30f, 0f), 6.5f * Time.deltaTime);
			lava.localPosition = Vector3.MoveTowards (lava.localPosition, new Vector3 (0f, 16f, 0.4f), 0.4f*Time.deltaTime);
		} else if (stadiya == 3) {
			if (ojidanie < 0f) {
				stadiya = 1;
				ojidanie = 1f;
				struya.localPosition = new Vector3 (0f, 4f, 0f);
				iskri.SetActive (false);
				lava.GetChild (0).gameObject.SetActive (false);
			}
			// The lava is never reset and stage 2 moves it toward 16, so from the second cycle on
			// it moves between 17.5 and 16 instead of rising from its start.
			lava.localPosition = Vector3.MoveTowards (lava.localPosition, new Vector3 (0f, 17.5f, 0.4f), 0.5f * Time.deltaTime);
		}

	}
}
