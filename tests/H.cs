/*
 * Rebuilds a known start for each test and reads the running game back by object name. Start is
 * Reset followed by Load: Reset clears Host and three static fields of the game, writes the given
 * PlayerPrefs and sets Application.isEditor, and Load loads the scene and runs Host for three
 * steps. Every lookup calls GameObject.Find again, so the accessors that go through Bob throw once
 * Bob is destroyed.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Loads the example's scenes as the example does and reads what a player would see.
static class H {

	public static void Start (int scene, bool editor = true, params (string k, int v)[] prefs) {
		Reset (editor, prefs);
		Load (scene);
	}

	public static void Reset (bool editor = true, params (string k, int v)[] prefs) {
		Host.Reset ();
		// Statics outlive a scene load, so each reset puts them back; a test that needs other
		// values sets them after Reset, as L1_LevelStart does.
		save_optimisations.nomerPoint = 0;
		Menu2.proideno_old = 100;
		Vzorvalsa (false);
		foreach (var p in prefs) {
			PlayerPrefs.SetInt (p.k, p.v);
		}
		Scenes.Register ();
		Application.isEditor = editor;
	}

	public static void Load (int scene) {
		SceneManager.LoadScene (scene);
		Host.Run (3);
	}

	public static void Vzorvalsa (bool v) {
		typeof(GoGoBob).GetField ("vzorvalsaLi", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, v);
	}

	public static GameObject F (string n) { return GameObject.Find (n); }
	public static GameObject Bob { get { return F ("AngryBob(Clone)"); } }
	public static Vector3 BobPos { get { return Bob.transform.position; } }
	public static Rigidbody BobBody { get { return Bob.GetComponent<Rigidbody> (); } }
	public static int P (string k) { return PlayerPrefs.GetInt (k); }
	public static string Txt (string n) { return F (n).GetComponent<Text> ().text; }
	public static string Spr (string n) { return F (n).GetComponent<Image> ().sprite.name; }
	/// <summary>
	/// Fails with the object's name when Host reports the click as not taken.
	/// </summary>
	public static void Click (string n) { Assert.True (Host.Click (F (n)), n); }
	public static bool Heard (string s) { return Host.Log.Any (l => l.Contains (s)); }

	// puts Bob at x, y and lets him settle
	public static void Put (float x, float y, int frames = 1) {
		BobBody.position = new Vector3 (x, y, 0);
		BobBody.velocity = Vector3.zero;
		Host.Run (frames);
	}

	public static int Count (string s) { return Host.Log.Count (l => l == s); }
}
