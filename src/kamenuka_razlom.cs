using UnityEngine;

/// <summary>
/// Enabled when the player touches the stone: after 0.5 s it falls, and is removed 3 s later.
/// </summary>
public class kamenuka_razlom : MonoBehaviour {

	float ojidanie = 0.5f;
	bool padaet;

	void Update () {
		ojidanie -= Time.deltaTime;
		if (ojidanie < 0f) {
			if (!padaet) {
				padaet = true;
				Destroy (gameObject, 3f);
			}
			transform.position = transform.position - Vector3.up * 6f * Time.deltaTime;
		}
	}
}
