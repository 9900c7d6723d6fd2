/*
 * Sound toggle that drives the main camera's AudioSource. Start reads the shared zvukOn key, where
 * only -1 means off, and sets the icons and audio to match. OnOffZvuk flips the state, swaps the
 * two icons, saves 1 or -1 and enables or disables the camera audio.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Zvuk_On_Off : MonoBehaviour {

	GameObject imgOn;
	GameObject imgOff;
	/// <summary>
	/// Starts as on; it stays on when the key is missing or holds any value other than -1.
	/// </summary>
	bool boolZvuka = true;

	Transform cam;

	void Start () {
		cam = GameObject.Find ("Main Camera").transform;
		// The on and off icons must be the first and second children of this object's first child.
		imgOn = transform.GetChild (0).GetChild (0).gameObject;
		imgOff = transform.GetChild (0).GetChild (1).gameObject;
		if (PlayerPrefs.HasKey ("zvukOn")) {
			if (PlayerPrefs.GetInt ("zvukOn") == -1) {
				imgOn.SetActive (false);
				imgOff.SetActive (true);
				cam.GetComponent<AudioSource> ().enabled = false;
				boolZvuka = false;
			}
		}
	}

	public void OnOffZvuk(){
		if (boolZvuka) {
			imgOn.SetActive (false);
			imgOff.SetActive (true);
			boolZvuka = false;
			PlayerPrefs.SetInt ("zvukOn", -1);
			cam.GetComponent<AudioSource> ().enabled = false;
		} else {
			imgOn.SetActive (true);
			imgOff.SetActive (false);
			boolZvuka = true;
			PlayerPrefs.SetInt ("zvukOn", 1);
			cam.GetComponent<AudioSource> ().enabled = true;
		}
	}
}
