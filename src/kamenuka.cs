using UnityEngine;

/// <summary>
/// Enabled by a hit from below: the stone bumps up 0.3 and settles back, then switches itself off
/// for the next hit.
/// </summary>
public class kamenuka : MonoBehaviour {

	Vector3 nachPos;
	float ojidanie;

	void Start () {
		nachPos = transform.localPosition;
	}

	void OnEnable () {
		ojidanie = 0.1f;
	}

	void Update () {
		ojidanie -= Time.deltaTime;
		if (ojidanie > 0f) {
			transform.localPosition = transform.localPosition + Vector3.up * 3f * Time.deltaTime;
		} else {
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, nachPos, 3f * Time.deltaTime);
			if (transform.localPosition == nachPos) {
				enabled = false;
			}
		}
	}
}
