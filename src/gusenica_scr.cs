using UnityEngine;

/// <summary>
/// Caterpillar: while enabled it spits a plevok from its mouth every 2 seconds.
/// </summary>
public class gusenica_scr : MonoBehaviour {

	public Transform plevok;	// префаб плевка
	public Transform rot;		// откуда плюет
	float ojidanie = 2f;

	void Update () {
		ojidanie -= Time.deltaTime;
		if (ojidanie < 0f) {
			ojidanie = 2f;
			Instantiate (plevok, rot.position, rot.rotation);
		}
	}
}
