using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays Unity's part: registers the scenes, loads the menu and turns the commands read from
/// standard input into frames, input and presses.
/// </summary>
public static class Program {

	static float F (string s) {
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	public static void Main (string[] args) {
		string prefs = "bob.prefs.txt";
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--editor") {
				Application.isEditor = true;
			} else if (args[i] == "--prefs" && i + 1 < args.Length) {
				prefs = args[++i];
			}
		}
		Host.PrefsFile = prefs;
		Scenes.Register ();
		SceneManager.LoadScene (0);
		Host.Run (1);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] s = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (s.Length == 0) {
				continue;
			}
			try {
				Command (s);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Host.Print ("? " + line);
			}
		}
	}

	static void Command (string[] s) {
		switch (s[0]) {
		case "wait": Host.Run (int.Parse (s[1])); break;
		case "axis": Host.SetAxis ("Horizontal", F (s[1])); break;
		case "mouse": Host.MouseClick (int.Parse (s[1])); Host.Run (1); break;
		case "press": Host.MousePress (new Vector3 (F (s[1]), F (s[2]), 0)); break;
		case "move": Host.MouseMove (new Vector3 (F (s[1]), F (s[2]), 0)); break;
		case "release": Host.MouseRelease (); break;
		case "touch":
			Vector2[] t = new Vector2[(s.Length - 1) / 2];
			for (int i = 0; i < t.Length; i++) {
				t[i] = new Vector2 (F (s[1 + 2 * i]), F (s[2 + 2 * i]));
			}
			Host.SetTouches (t);
			break;
		case "click":
			GameObject g = GameObject.Find (s[1]);
			if (g == null || !Host.Click (g)) {
				Host.Print ("nothing to click: " + s[1]);
			}
			break;
		case "look": Look (); break;
		default: Host.Print ("? " + string.Join (" ", s)); break;
		}
	}

	static void Look () {
		Scene sc = SceneManager.GetActiveScene ();
		Host.Print ("scene " + sc.buildIndex + " " + sc.name);
		foreach (GameObject g in Host.Objects ()) {
			if (!g.activeInHierarchy) {
				continue;
			}
			Text t = g.GetComponent<Text> ();
			Image i = g.GetComponent<Image> ();
			Rigidbody r = g.GetComponent<Rigidbody> ();
			if (t != null) {
				Host.Print ("  " + g.name + ": text \"" + t.text + "\"");
			}
			if (i != null) {
				Host.Print ("  " + g.name + ": image " + (i.sprite != null ? i.sprite.name : "none") + " alpha " + i.color.a.ToString ("0.00", CultureInfo.InvariantCulture));
			}
			if (r != null) {
				Vector3 p = g.transform.position;
				Host.Print ("  " + g.name + ": at " + string.Format (CultureInfo.InvariantCulture, "{0:0.00} {1:0.00} {2:0.00}", p.x, p.y, p.z));
			}
		}
	}
}
