/*
 * Geyser cycle like geizer1 but without lava. It shows sparks in the last 0.6 s of its wait,
 * raises the jet toward local y 35 for 4 s, and holds it for 1 s. Then it snaps the jet back to y
 * 4, hides the sparks and waits 0.5 s.
 */
using UnityEngine;

public class geizer2 : MonoBehaviour {

	Transform struya;
	GameObject iskri;
	public float ojidanie;
	int stadiya = 1;

	void Start () {
		struya = transform.GetChild (0);
		iskri = transform.GetChild (1).gameObject;
	}
		
	void Update () {
		ojidanie -= Time.deltaTime;
		if (stadiya == 1) {
			if (ojidanie < 0f) {
				stadiya = 2;
				ojidanie = 4f;
			} else if (ojidanie < 0.6f) {
				iskri.SetActive (true);
			}
		} else if (stadiya == 2) {
			if (ojidanie < 0f) {
				stadiya = 3;
				ojidanie = 1f;
			}
			// At 7 units/s from y 4 the jet gains 28 units in 4 s and reaches about y 32, short of
			// 35.
			struya.localPosition = Vector3.MoveTowards (struya.localPosition, new Vector3 (0f, 35f, 0f), 7f*Time.deltaTime);

		} else if (stadiya == 3) {
			if (ojidanie < 0f) {
				stadiya = 1;
				ojidanie = 0.5f;
				struya.localPosition = new Vector3 (0f, 4f, 0f);
				iskri.SetActive(false);
			}
		}
	}
}
