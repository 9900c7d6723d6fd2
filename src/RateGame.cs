/*
 * Counts Start calls in the saved "rated" value and shows the rating panel when that count is
 * above 15 on entry. Each of the three buttons hides the panel and writes a different value, which
 * sets how many further Starts pass before the panel returns.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RateGame : MonoBehaviour {

	public GameObject panelRate;

	void Start () {
		if (PlayerPrefs.HasKey ("rated")) {
			if (PlayerPrefs.GetInt ("rated") > 15) {
				panelRate.SetActive (true);
				PlayerPrefs.SetInt ("rated", 0);
			}
			// This increment also runs after the reset to 0, so the stored value becomes 1.
			PlayerPrefs.SetInt ("rated", PlayerPrefs.GetInt ("rated") + 1);
		} else {
			PlayerPrefs.SetInt ("rated", 1);
		}
	}

	public void ClosePanel(){
		// From -30 the count first enters Start above 15 on the 47th Start after this.
		PlayerPrefs.SetInt ("rated", -30);
		panelRate.SetActive (false);
	}
	public void OpnMarket(){
		PlayerPrefs.SetInt ("rated", -80);
		panelRate.SetActive (false);
		Application.OpenURL ("market://details?id=com.example.angrybobgame");
	}
	public void OpnLater(){
		// From 7 the panel returns on the tenth Start after this.
		PlayerPrefs.SetInt ("rated", 7);
		panelRate.SetActive (false);
	}
}
