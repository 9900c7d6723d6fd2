/*
 * Drives the game from text: reads --editor and --prefs, registers the scene builders, loads scene
 * 0, then reads standard input until it ends. Command dispatches each line on its first word,
 * either to Host calls or to Look and LookAt, which print the active scene's objects. A line with
 * a bad number or a missing argument is echoed back after "? ".
 */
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

	/// <summary>
	/// Parses with the invariant culture, so "0.5" reads the same under any system locale; bad text
	/// throws FormatException, which Main reports.
	/// </summary>
	static float F (string s) {
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	public static void Main (string[] args) {
		string prefs = "bob.prefs.txt";
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--editor") {
				Application.isEditor = true;
			} else if (args[i] == "--prefs" && i + 1 < args.Length) {
				// Takes the next argument as the prefs path; a trailing --prefs with nothing after
				// it is ignored and the default stays.
				prefs = args[++i];
			}
		}
		Host.PrefsFile = prefs;
		Scenes.Register ();
		SceneManager.LoadScene (0);
		Host.Run (1);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// RemoveEmptyEntries drops the empty tokens that repeated spaces would make, so a
			// blank line gives an empty array and is skipped.
			string[] s = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (s.Length == 0) {
				continue;
			}
			// Only FormatException and IndexOutOfRangeException are caught, e.g. "press 1" reading
			// a missing s[2]; any other exception leaves Main.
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
			// Pairs of words become points; an odd last word is dropped, e.g. "touch 1 2 3" gives
			// one point (1, 2) and a bare "touch" an empty array.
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
		case "look":
			if (s.Length > 1) {
				LookAt (s[1]);
			} else {
				Look ();
			}
			break;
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

	// the active object NAME and all below it: place, turn, tag, what holds it, what is hidden or off
	static void LookAt (string name) {
		GameObject g = GameObject.Find (name);
		if (g == null) {
			Host.Print ("nothing to look at: " + name);
			return;
		}
		Describe (g.transform, "  ");
	}

	/// <summary>
	/// Rounds to whole degrees and folds 360 to 0, e.g. 359.6 → 360 → 0; adding 0f turns a negative
	/// zero into 0.
	/// </summary>
	static float Deg (float a) {
		return (float) Math.Round (a) % 360 + 0f;
	}

	static void Describe (Transform t, string indent) {
		GameObject g = t.gameObject;
		Vector3 p = t.position, e = t.eulerAngles;
		string line = indent + g.name + string.Format (CultureInfo.InvariantCulture, ": at {0:0.00} {1:0.00} {2:0.00}, turned {3:0} {4:0} {5:0}", p.x, p.y, p.z, Deg (e.x), Deg (e.y), Deg (e.z));
		if (g.tag != "Untagged") {
			line += ", tag " + g.tag;
		}
		// Only the top object, printed with LookAt's starting indent, names its parent; deeper
		// lines show nesting by indent.
		if (indent == "  " && t.parent != null) {
			line += ", on " + t.parent.name;
		}
		if (!g.activeSelf) {
			line += ", hidden";
		}
		foreach (Behaviour b in g.GetComponents<Behaviour> ()) {
			if (!b.enabled) {
				line += ", " + b.GetType ().Name + " off";
			}
		}
		Host.Print (line);
		for (int i = 0; i < t.childCount; i++) {
			Describe (t.GetChild (i), indent + "  ");
		}
	}
}
