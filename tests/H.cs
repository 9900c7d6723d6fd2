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
	public static void Click (string n) { Assert.True (Host.Click (F (n)), n); }
	public static bool Heard (string s) { return Host.Log.Any (l => l.Contains (s)); }

	// puts Bob at x, y and lets him settle
	public static void Put (float x, float y, int frames = 1) {
		BobBody.position = new Vector3 (x, y, 0);
		BobBody.velocity = Vector3.zero;
		Host.Run (frames);
	}

	// an object with a trigger box, nested depth levels below a root with a kinematic body and T
	public static T Enemy<T> (string tag, int depth, float x, float y) where T : Component {
		GameObject root = Scenes.Go ("vrag", null, x, y, 0, null, Scenes.Vragi);
		Scenes.Body (root, true);
		T t = root.AddComponent<T> ();
		Transform c = root.transform;
		for (int i = 0; i < depth; i++) {
			c = Scenes.Go ("chast" + i, c, 0, 0, 0, i == depth - 1 ? tag : null, Scenes.Vragi).transform;
		}
		Scenes.Box (c.gameObject, 1f, 0.4f, 1f, true);
		return t;
	}

	// the star boss: model child with Animator, a renderer with two materials, the biting trigger
	public static boss_zvezda Boss (float x) {
		GameObject b = Scenes.Go ("boss", null, x, 0.75f, 0, null, Scenes.Vragi);
		Scenes.Body (b, false);
		Scenes.Box (b, 1.5f, 1.5f, 1f);
		Transform m = Model (b.transform);
		boss_zvezda z = b.AddComponent<boss_zvezda> ();
		z.collBosstrig = Scenes.Box (Scenes.Go ("zubi", Scenes.Go ("kost", m, 0, 0).transform, 0, 0, 0, "riba_zubi", Scenes.Vragi), 1.6f, 1.8f, 1f, true);
		z.smalaJiznei = (RectTransform) Scenes.Ui ("smala", null).transform;
		z.stolb_otkr = Scenes.Go ("stolb", null, x, 0).transform;
		return z;
	}

	// the saw: two plates rising to 0 and 3.283, four hidden parts
	public static circularka3 Pila () {
		GameObject c = Scenes.Go ("cirkularkaFull", null, 100, 0);
		for (int i = 0; i < 6; i++) {
			Scenes.Go ("chast" + i, c.transform, 0, i == 1 ? 2.5f : -1f);
		}
		return c.AddComponent<circularka3> ();
	}

	// child 0 with an Animator, its child 0 a renderer with two materials
	public static Transform Model (Transform t) {
		Transform m = Scenes.Go ("model", t, 0, 0).transform;
		m.gameObject.AddComponent<Animator> ();
		Scenes.Go ("telo", m, 0, 0).AddComponent<MeshRenderer> ().materials = new[] { new Material ("a"), new Material ("b") };
		return m;
	}

	public static int Count (string s) { return Host.Log.Count (l => l == s); }
}
