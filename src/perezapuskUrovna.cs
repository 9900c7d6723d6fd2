using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Enabled on a lost life: after a short pause it reloads the level, which starts at the saved
/// checkpoint.
/// </summary>
public class perezapuskUrovna : MonoBehaviour {

	float ojidanie = 2f;

	void Update () {
		ojidanie -= Time.deltaTime;
		if (ojidanie < 0f) {
			enabled = false;
			SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
		}
	}
}
