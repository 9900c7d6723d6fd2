/*
 * Runs level flow and the in-level menus. Start sets a global gravity of -29.5, restores normal
 * time and mutes the main camera's AudioSource when the saved zvukOn flag is -1. The public
 * methods load a scene by index, record level progress, pause, resume or restart. Pause and resume
 * look up the player clone by name and switch its GoGoBob component together with Time.timeScale,
 * so they need that object in the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menuha : MonoBehaviour {

	public GameObject menuPausi;
	public GameObject menuInterfeisa;
	public GameObject menuProigrish;
	public GameObject menuViigrash;

	void Start () {
		// Physics.gravity is global and outlives a scene load, so each scene using this script
		// sets the same pull, about three times the default -9.81.
		Physics.gravity = new Vector3(0, -29.5f, 0);
		// Time.timeScale also persists across scene loads, so this clears a pause carried over at
		// 0.
		Time.timeScale = 1f;
		if (PlayerPrefs.HasKey ("zvukOn")) {
			if (PlayerPrefs.GetInt ("zvukOn") == -1) {
				GameObject.Find ("Main Camera").transform.GetComponent<AudioSource> ().enabled = false;
			}
		}
	}
		
	public void LoadSceneNomer(int nom){
		// Find returns null when no player clone exists, and the implicit bool test then skips the
		// Vkl_Shop call.
		if (GameObject.Find ("AngryBob(Clone)")) {
			GameObject.Find ("AngryBob(Clone)").transform.GetComponent<GoGoBob> ().Vkl_Shop ();
		}
		Time.timeScale = 1f;
		save_optimisations.nomerPoint = 0;
		SceneManager.LoadScene(nom);
	}

	public void ZapisProidennogoUrovna(){
		// Progress is stored as active build index + 1, so finishing scene 3 writes 4; replaying a
		// lower scene never lowers it, and a missing key reads as 0.
		if (PlayerPrefs.GetInt ("proideno") < SceneManager.GetActiveScene ().buildIndex+1) {
			PlayerPrefs.SetInt ("proideno", SceneManager.GetActiveScene ().buildIndex+1);
		}
	}

	public void PauseOn(){
		// Unlike LoadSceneNomer and RestartLvl, there is no existence check here, so the player
		// clone must be present.
		GameObject.Find ("AngryBob(Clone)").transform.GetComponent<GoGoBob> ().enabled = false;
		Time.timeScale = 0f;
		menuPausi.SetActive (true);
		menuInterfeisa.SetActive (false);
	}
	public void PauseOff(){
		GameObject.Find ("AngryBob(Clone)").transform.GetComponent<GoGoBob> ().enabled = true;
		Time.timeScale = 1f;
		menuPausi.SetActive (false);
		menuInterfeisa.SetActive (true);
	}
	public void RestartLvl(){
		if (GameObject.Find ("AngryBob(Clone)")) {
			GameObject.Find ("AngryBob(Clone)").transform.GetComponent<GoGoBob> ().Vkl_Shop ();
		}
		save_optimisations.nomerPoint = 0;
		Time.timeScale = 1f;
		// Reloading by name builds the current scene again from scratch.
		SceneManager.LoadScene(SceneManager.GetActiveScene ().name);
	}





}
