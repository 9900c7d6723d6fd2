/*
 * Sound toggle that drives the AudioSources on seven assigned transforms instead of the camera. It
 * uses the same zvukOn key as Zvuk_On_Off and Menuha, so a choice saved here also applies where
 * those scripts run. Start applies a saved -1 by showing the off icon and disabling every source.
 * OnOffZvuk flips boolZvuka, swaps the icons, writes 1 or -1 and sets all seven sources to the new
 * state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Zvuk_On_Off2 : MonoBehaviour {

    GameObject imgOn;
    GameObject imgOff;
	/// <summary>
	/// Each of the seven transforms must be assigned and carry an AudioSource, because
	/// GetComponent's result is used directly every time.
	/// </summary>
	public Transform shar1;
	public Transform shar2;
	public Transform shar3;
	public Transform shar4;
	public Transform shar11;
	public Transform shar22;
	public Transform shar33;

	bool boolZvuka = true;

	void Start () {

        // Same child layout as Zvuk_On_Off: the icons are the first two children of the first
        // child.
        imgOn = transform.GetChild(0).GetChild(0).gameObject;
        imgOff = transform.GetChild(0).GetChild(1).gameObject;
		// When the key is missing or holds anything other than -1, the sources keep the enabled
		// state they have in the scene.
		if (PlayerPrefs.HasKey ("zvukOn")) {
			if (PlayerPrefs.GetInt ("zvukOn") == -1) {
                imgOn.SetActive(false);
                imgOff.SetActive(true);
				shar1.GetComponent<AudioSource> ().enabled = false;
				shar2.GetComponent<AudioSource> ().enabled = false;
				shar3.GetComponent<AudioSource> ().enabled = false;
				shar4.GetComponent<AudioSource> ().enabled = false;
				shar11.GetComponent<AudioSource> ().enabled = false;
				shar22.GetComponent<AudioSource> ().enabled = false;
				shar33.GetComponent<AudioSource> ().enabled = false;
				boolZvuka = false;
			}
		}
    }

    public void OnOffZvuk(){
		if (boolZvuka) {
            imgOn.SetActive(false);
            imgOff.SetActive(true);
            boolZvuka = false;
            // Turning sound on writes 1 rather than deleting the key, so later Starts read an
            // explicit on value.
            PlayerPrefs.SetInt("zvukOn", -1);
			shar1.GetComponent<AudioSource> ().enabled = false;
			shar2.GetComponent<AudioSource> ().enabled = false;
			shar3.GetComponent<AudioSource> ().enabled = false;
			shar4.GetComponent<AudioSource> ().enabled = false;
			shar11.GetComponent<AudioSource> ().enabled = false;
			shar22.GetComponent<AudioSource> ().enabled = false;
			shar33.GetComponent<AudioSource> ().enabled = false;
		} else {
            imgOn.SetActive(true);
            imgOff.SetActive(false);
            boolZvuka = true;
            PlayerPrefs.SetInt("zvukOn", 1);
			shar1.GetComponent<AudioSource> ().enabled = true;
			shar2.GetComponent<AudioSource> ().enabled = true;
			shar3.GetComponent<AudioSource> ().enabled = true;
			shar4.GetComponent<AudioSource> ().enabled = true;
			shar11.GetComponent<AudioSource> ().enabled = true;
			shar22.GetComponent<AudioSource> ().enabled = true;
			shar33.GetComponent<AudioSource> ().enabled = true;
        }
    }
}
