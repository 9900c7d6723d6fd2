/*
 * Builds every scene and the shared prefabs in code. Register maps the scene names to builder
 * methods and creates four prefab objects right away, so every builder can read Snarad, Bob, Plita
 * and Plevok later. The builders put objects together from a few helpers: Go places an object, Box
 * and Body add physics, and Ui, Txt, Img and Btn make interface objects. Each level builder calls
 * Obshee first, because later steps look up objects it creates by name. Sprites are cached by
 * name, so one name gives one Sprite until the next Register.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Builds the game's scenes in code, the part that Unity's scene files play: scene 0 is the main
/// menu, 1 to 17 a level (scene 2 has the layout with every level object, the others one plain
/// layout). Art is named blank placeholders.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Layer numbers, used both as GameObject.layer and shifted into masks, e.g. 1 &lt;&lt; Vragi =
	/// 2048.
	/// </summary>
	public const int Zemlya = 0, Igrok = 9, Bonus = 10, Vragi = 11;
	public static GameObject Bob, Snarad, Plita, Plevok;		// prefab assets
	/// <summary>
	/// Sprite cache filled by Spr and emptied by Register.
	/// </summary>
	static Dictionary<string, Sprite> kartinki = new Dictionary<string, Sprite> ();

	/// <summary>
	/// Snarad must exist before BuildBob runs, because BuildBob stores Snarad.transform on the
	/// player.
	/// </summary>
	public static void Register () {
		kartinki.Clear ();
		Host.RegisterScene ("Menu", BuildMenu);
		for (int i = 1; i <= 17; i++) {
			// Level2 gets BuildLevel2; Level1 and Level3 to Level17 all share BuildLevel.
			Host.RegisterScene ("Level" + i, i == 2 ? BuildLevel2 : BuildLevel);
		}
		// The shot lives on layer 2 and has a kinematic body and a trigger box, so it moves by
		// script and only reports overlaps.
		Snarad = Go ("snarad_zvezda", null, 0, 0, 0, null, 2);
		Body (Snarad, true);
		Box (Snarad, 0.4f, 0.4f, 0.4f, true);
		Snarad.AddComponent<snarad_zvezda> ();
		Host.MarkAsset (Snarad);
		Bob = BuildBob ();
		Host.MarkAsset (Bob);
		Plita = Go ("plita", null, 0, 0);
		Body (Plita, true);
		Box (Plita, 2.5f, 0.3f, 2);
		Plita.AddComponent<plastina_verh_vniz> ();
		Host.MarkAsset (Plita);
		Plevok = Go ("plevok", null, 0, 0, 0, null, Vragi);
		Body (Plevok, true);
		Box (Plevok, 0.3f, 0.3f, 0.3f);
		Plevok.AddComponent<guseneca_plevok> ();
		Host.MarkAsset (Plevok);
	}

	/// <summary>
	/// Creates the Sprite on the first request for a name; later requests return the same object,
	/// e.g. the shop and the player share "serdce_full".
	/// </summary>
	public static Sprite Spr (string n) {
		if (!kartinki.ContainsKey (n)) {
			kartinki[n] = new Sprite (n);
		}
		return kartinki[n];
	}

	/// <summary>
	/// Parent is set before localPosition, so x, y, z are relative to the parent, or world
	/// coordinates when it is null; with no tag the default tag stays.
	/// </summary>
	public static GameObject Go (string name, Transform parent, float x, float y, float z = 0, string tag = null, int layer = 0) {
		GameObject g = new GameObject (name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3 (x, y, z);
		if (tag != null) {
			g.tag = tag;
		}
		g.layer = layer;
		return g;
	}

	/// <summary>
	/// Each call adds another collider. cy lifts the centre, e.g. the player's 1-high box with cy
	/// 0.5 spans 0 to 1 above the object's origin.
	/// </summary>
	public static BoxCollider Box (GameObject g, float sx, float sy, float sz, bool trigger = false, float cy = 0) {
		BoxCollider b = g.AddComponent<BoxCollider> ();
		b.size = new Vector3 (sx, sy, sz);
		b.center = new Vector3 (0, cy, 0);
		b.isTrigger = trigger;
		return b;
	}

	/// <summary>
	/// Freezing rotation and Z keeps every body upright and in the XY plane.
	/// </summary>
	public static Rigidbody Body (GameObject g, bool kinematic) {
		Rigidbody r = g.AddComponent<Rigidbody> ();
		r.isKinematic = kinematic;
		r.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
		return r;
	}

	/// <summary>
	/// Created with a RectTransform, so callers may cast its transform to RectTransform, as
	/// BuildLevel2 does for "smala".
	/// </summary>
	public static GameObject Ui (string name, Transform parent) {
		GameObject g = new GameObject (name, typeof(RectTransform));
		g.transform.parent = parent;
		g.transform.localPosition = Vector3.zero;
		return g;
	}

	public static Text Txt (string name, Transform parent) {
		return Ui (name, parent).AddComponent<Text> ();
	}

	public static Image Img (string name, Transform parent, string sprite) {
		Image i = Ui (name, parent).AddComponent<Image> ();
		i.sprite = Spr (sprite);
		return i;
	}

	// три сердечка или звезды: name0..name2
	static Image[] Tri (string name, Transform parent, string sprite) {
		Image[] t = new Image[3];
		for (int i = 0; i < 3; i++) {
			t[i] = Img (name + i, parent, sprite);
		}
		return t;
	}

	/// <summary>
	/// The button's own Image gets the "knopka" sprite; the menu shop later reads this Image back
	/// through GetComponent&lt;Image&gt;.
	/// </summary>
	public static Button Btn (string name, Transform parent, UnityAction a) {
		GameObject g = Ui (name, parent);
		g.AddComponent<Image> ().sprite = Spr ("knopka");
		Button b = g.AddComponent<Button> ();
		b.onClick.AddListener (a);
		return b;
	}

	// 7 вещей: 0..1 лицо, 2..4 голова, 5..6 тело
	static GameObject[] Veshi (Transform model) {
		string[] imena = { "lico", "maska", "shlapa", "ochkiMal", "ochkiBol", "rubashka", "jetpack" };
		// The index in this array follows the order of imena; every item starts at local (0, 1)
		// under the model.
		GameObject[] veshi = new GameObject[7];
		for (int i = 0; i < 7; i++) {
			veshi[i] = Go (imena[i], model, 0, 1);
		}
		return veshi;
	}

	/// <summary>
	/// The player prefab: a physics-driven body, tag Player, layer Igrok, and child transforms that
	/// GoGoBob reads.
	/// </summary>
	static GameObject BuildBob () {
		GameObject g = Go ("AngryBob", null, 0, 0, 0, "Player", Igrok);
		Body (g, false);
		Box (g, 0.8f, 1f, 0.8f, false, 0.5f);
		g.AddComponent<Animator> ();
		GoGoBob bob = g.AddComponent<GoGoBob> ();
		Go ("luch", g.transform, 0, 0.5f);
		bob.zvezdaPos = Go ("zvezdaPos", g.transform, 0, 0.6f, 0.6f).transform;
		Transform model = Go ("model", g.transform, 0, 0).transform;
		Transform arm = Go ("armatura", model, 0, 0).transform;
		Go ("nogi", arm, 0, 0);
		Go ("golova", arm, 0, 1);
		Go ("ruka", Go ("plecho", arm, 0.3f, 0.7f).transform, 0.2f, 0);
		bob.persTelo = Go ("telo", model, 0, 0.5f).AddComponent<SkinnedMeshRenderer> ();
		bob.veshi = Veshi (model);
		bob.skini_persa = new Material[] { new Material ("skin0"), new Material ("skin1") };
		bob.vzriv = Go ("vzriv", g.transform, 0, 0.5f).transform;
		bob.vzriv2 = Go ("vzriv2", g.transform, 0, 0.5f).transform;
		// Both explosion objects start hidden.
		bob.vzriv.gameObject.SetActive (false);
		bob.vzriv2.gameObject.SetActive (false);
		bob.effectPrijka = Go ("effectPrijka", g.transform, 0, 0).AddComponent<ParticleSystem> ();
		// The masks work out as maska 2048 (enemies), both forward masks 1 (ground) and noBonus 1
		// | 2048 = 2049.
		bob.maska = 1 << Vragi;
		bob.maska_vpered = 1 << Zemlya;
		bob.maska_vpered_reverse = 1 << Zemlya;
		bob.noBonus = (1 << Zemlya) | (1 << Vragi);
		// Every public AudioClip field of GoGoBob gets a clip named after the field, so a new clip
		// field is filled without editing this method.
		foreach (var f in typeof(GoGoBob).GetFields ()) {
			if (f.FieldType == typeof(AudioClip)) {
				f.SetValue (bob, new AudioClip (f.Name));
			}
		}
		bob.serdce_null = Spr ("serdce_null");
		bob.serdce_full = Spr ("serdce_full");
		bob.snarad_zvezda = Snarad.transform;
		return g;
	}

	// первый вид уровня: монетки, звезда, бургер, улитка, яма, чекпоинт, финиш
	static void BuildLevel () {
		// Obshee returns the start object; the checkpoint named "1" is its child, so
		// save_optimisations finds it with transform.Find("1") once nomerPoint is 1.
		Transform start = Obshee ();
		// земля с ямой от 20 до 24, стены по краям
		Box (Go ("zemlya", null, 5, -0.5f), 30, 1, 4);
		// The first ground spans -10 to 20 (centre 5, width 30) and the second 24 to 60 (centre
		// 42, width 36); the walls sit half a unit past each end.
		Box (Go ("zemlya2", null, 42, -0.5f), 36, 1, 4);
		Box (Go ("stena", null, -10.5f, 1.5f), 1, 3, 4);
		Box (Go ("stena2", null, 60.5f, 1.5f), 1, 3, 4);

		Box (Go ("1", start, 30, 0.5f, 0, "checkpoint", 2), 1, 1, 1, true);
		Box (Go ("finish", null, 55, 0.5f, 0, "checkpoint", 2), 1, 1, 1, true);
		Box (Go ("monetka", null, 3, 0.5f, 0, "coin", Bonus), 0.5f, 0.5f, 0.5f, true);
		Box (Go ("monetka", null, 4, 0.5f, 0, "coin", Bonus), 0.5f, 0.5f, 0.5f, true);
		Box (Go ("zvezda", null, 6, 0.5f, 0, "zvezda", Bonus), 0.5f, 0.5f, 0.5f, true);
		Box (Go ("burger", null, 8, 0.5f, 0, "burger", Bonus), 0.5f, 0.5f, 0.5f, true);
		// Placed at 0.4, so its 0.8-high box rests on the ground top at 0.
		Ulitka (16, 0.4f);
	}

	// второй вид уровня: все объекты уровня по x, в том порядке, в каком их встречает игрок
	static void BuildLevel2 () {
		Transform start = Obshee ();
		// Relies on Obshee having created "interface" just before; the name must match.
		Transform ui = GameObject.Find ("interface").transform;
		// земля с ямами, уступ между лифтами, стены по краям
		Grunt ("zemlya", -11, 24);
		Grunt ("zemlya2", 26, 32);
		Grunt ("zemlya3", 39.5f, 124);
		Grunt ("ustup", 127, 137, 6);
		Grunt ("zemlya4", 140, 176);
		Grunt ("zemlya5", 180, 246);
		Box (Go ("stena", null, -10.5f, 1.5f), 1, 3, 4);
		Box (Go ("stena2", null, 245.5f, 1.5f), 1, 3, 4);
		foreach (float x in new float[] { 3, 4, 12, 28, 45, 70, 85, 95 }) {
			Box (Go ("monetka", null, x, 0.5f, 0, "coin", Bonus), 0.5f, 0.5f, 0.5f, true);
		}
		foreach (float x in new float[] { 6, 142, 143.5f, 145 }) {
			Box (Go ("zvezda", null, x, 0.5f, 0, "zvezda", Bonus), 0.5f, 0.5f, 0.5f, true);
		}
		Box (Go ("burger", null, 157, 0.5f, 0, "burger", Bonus), 0.5f, 0.5f, 0.5f, true);

		// 1. камень с рыбой на нем, ящик с улиткой между столбиками: их бьют снизу
		Blok ("kamen", "kamen", 10).AddComponent<kamenuka> ().enabled = false;
		// The fish root stands at 3.9, on top of the stone at x 10, whose box spans 2.7 to 3.7.
		Vrag<riba1> ("riba", "riba_konec", 2, 10, 3.9f);
		Box (Go ("stolbik", null, 15, 3.95f), 1, 2.5f, 1);
		Box (Go ("stolbik2", null, 19, 3.95f), 1, 2.5f, 1);
		Blok ("kamen2", "kamen", 16).AddComponent<kamenuka> ().enabled = false;
		// kamenuka and korobka act in OnEnable and Update, so they are added disabled and switched
		// on by a hit; enabling korobka destroys the box at once.
		Blok ("korobka", "korobka", 17).AddComponent<korobka> ().enabled = false;
		Blok ("kamen3", "kamen", 18).AddComponent<kamenuka> ().enabled = false;
		// The snail's centre is 4.1 with a 0.8-high box, so its bottom is 3.7, on top of the box
		// at x 17.
		Ulitka (17, 4.1f);

		// 2. камень над ямой рушится, когда на него встают
		GameObject r = Go ("razlom", null, 25, -0.25f);
		// Spans 24 to 26, filling the pit between "zemlya" and "zemlya2"; kamenuka_razlom starts
		// disabled, so its 0.5 s countdown begins only once something enables it.
		Box (r, 2, 0.5f, 2);
		Box (Go ("verh", r.transform, 0, 0.35f, 0, "kamen_razlom", 2), 2, 0.3f, 1, true);
		r.AddComponent<kamenuka_razlom> ().enabled = false;

		// 3. платформа над ямой едет, когда на нее встают; collkit держит Боба до stopkit
		GameObject p = Go ("plastina", null, 34, -0.25f);
		// Sits in the pit between 32 and 39.5; its script stays enabled but moves nothing until
		// mojno is set.
		Box (p, 3, 0.5f, 2);
		p.AddComponent<plastina_pravo_levo1> ();
		Box (Go ("kit", p.transform, 0, 0.5f, 0, "plastina_parent", 2), 2.5f, 0.6f, 1, true);
		Box (Go ("collkit", null, 44, 0.5f, 0, "plastina_parent", 2), 1, 6, 1, true);
		Box (Go ("stopkit", null, 47, 0.5f, 0, "plastina_parent", 2), 1, 6, 1, true);

		// 4. улитка ходит между стенами
		Box (Go ("stena3", null, 52, 0.75f), 1, 1.5f, 4);
		Box (Go ("stena4", null, 62, 0.75f), 1, 1.5f, 4);
		// Renamed so that GameObject.Find can tell this snail from the one at x 17.
		Ulitka (57, 0.4f).name = "ulitka2";

		// 5. медуза (сверху топчут, снизу щупальца), гусеница плюется, осьминог
		Transform med = Vrag<medusa> ("medusa", "medusa", 4, 68, 1.5f).transform;
		// A second trigger under the jellyfish root, 0.8 below it, besides the tagged trigger at
		// the end of its four-level chain.
		Box (Go ("shupalca", med, 0, -0.8f, 0, "medusa_shipi", Vragi), 0.8f, 1, 1, true);
		// The Box on the root adds a solid collider next to the trigger chain; the caterpillar
		// spits Plevok copies from "rot".
		gusenica_scr gus = Vrag<gusenica_scr> ("gusenica", "gusenica", 3, 80, 0.4f, 0.6f);
		Box (gus.gameObject, 1.2f, 0.8f, 1);
		gus.gameObject.AddComponent<Animator> ();
		gus.plevok = Plevok.transform;
		gus.rot = Go ("rot", gus.transform, -0.8f, 0.3f).transform;
		// The octopus's tagged trigger sits eight levels down, the first level 0.85 above the
		// root.
		Box (Vrag<Boss_Osminog> ("osminog", "osminog", 8, 90, 0.75f, 0.85f).gameObject, 2, 1.5f, 1);

		// 6. пилы: крутится; качается после задержки; start_pili 2 пускает большую пилу с точки 2
		Transform pila1 = Go ("pila1", null, 100, 2).AddComponent<circularka1> ().transform;
		GameObject pila2 = Go ("pila2", null, 104, 1);
		Go ("disk", pila2.transform, 0, 0);
		// circularka2 finds its disc through the child "disk" created just above.
		pila2.AddComponent<circularka2> ().doNachala = 2;
		Box (Go ("2", null, 110, 0.5f, 0, "start_pili", 2), 1, 6, 1, true);
		// The big saw's six discs all sit at -1 below it, except disk1 at 2.5; it starts disabled.
		GameObject full = Go ("cirkularkaFull", null, 61.3f, 0);
		for (int i = 0; i < 6; i++) {
			Go ("disk" + i, full.transform, 0, i == 1 ? 2.5f : -1f);
		}
		full.transform.rotation = Quaternion.Euler (0, 270, 0);		// -z пилы идет по +x
		full.AddComponent<circularka3> ().enabled = false;

		// 7. цепные лифты: вверх на уступ и вниз с него
		chainGo vverh = Lift ("lift", 125.5f, false);
		// The up lift at 125.5 stands just before the ledge, which starts at 127; the down lift at
		// 138.5 stands in the gap between 137 and 140.
		chainGo vniz = Lift ("lift2", 138.5f, true);

		// 8. гейзеры
		GameObject g = Go ("geizer", null, 148, 0);
		// Only the first geyser has the "lava"/"ogon" pair; the sparks of both start hidden, and
		// their waits differ (2 and 1).
		Go ("struya", g.transform, 0, 4);
		Go ("ogon", Go ("lava", g.transform, 0, 0).transform, 0, 0).SetActive (false);
		Go ("iskri", g.transform, 0, 0).SetActive (false);
		g.AddComponent<geizer1> ().ojidanie = 2;
		GameObject g2 = Go ("geizer2", null, 154, 0);
		Go ("struya2", g2.transform, 0, 4);
		Go ("iskri2", g2.transform, 0, 0).SetActive (false);
		g2.AddComponent<geizer2> ().ojidanie = 1;

		// 9. чекпоинт 1; vkl_obj пускает декор босса к яме и роняет рыбу на камни босса;
		// на арене рыба, что оглушает босса, босс (его включает второй vkl_obj) и столб
		Box (Go ("1", start, 162, 0.5f, 0, "checkpoint", 2), 1, 10, 1, true);
		// A 10-high wall from 0 to 10 at x 206 that closes the arena; the boss gets it as
		// stolb_otkr.
		Transform stolb = Go ("stolb", null, 206, 5).transform;
		Box (stolb.gameObject, 1, 10, 4);
		// Ui makes objects with a RectTransform, so the cast holds.
		boss_zvezda boss = Boss (200, (RectTransform) Img ("smala", ui, "smala").transform, stolb);
		boss.right = false;
		GameObject decor = Go ("decor", null, 168, 0.75f, 0, null, Vragi);
		Body (decor, false);
		Box (decor, 1.5f, 1.5f, 1);
		Model (decor.transform);
		// The decor copy gets the real boss's transform, so it is made after Boss.
		decor.AddComponent<boss_zvezda_decor> ().zvezda_Natural = boss.transform;
		GameObject riba3 = Go ("riba3", null, 186, 5, 0, "riba_zubi", Vragi);
		// Replaces Body's constraints, so this fish keeps only its rotation frozen and can move
		// along Z.
		Body (riba3, false).constraints = RigidbodyConstraints.FreezeRotation;
		Box (riba3, 0.8f, 0.8f, 0.8f);
		// Setting transform.parent keeps the world positions, so decor and riba3 stay where they
		// were placed but go inactive with the hidden child until the checkpoint turns it on.
		Vkl (164, "nachalo", decor, riba3);
		Box (Go ("kamni", null, 186, 1), 2, 2, 4).gameObject.AddComponent<bossKamni_vbok> ();
		GameObject riba2 = Go ("riba2", null, 194, 1.95f, 0, "riba_zubi", Vragi);		// прыгает над полом: достает только до зубов босса
		// Kinematic with a trigger box, so it moves only by script and never blocks the player.
		Body (riba2, true);
		Box (riba2, 0.8f, 0.8f, 1, true);
		// The boss is hidden with "arena" until the player reaches x 189.
		Vkl (189, "arena", boss.gameObject);

		// 10. vkl_obj в конце: Боб уносит сундук, управление прячется; потом финиш
		bob_unosit_sunduk su = Go ("konec", null, 215, 0).AddComponent<bob_unosit_sunduk> ();
		su.sunduk = Go ("sunduk", null, 216.5f, 0.4f).transform;
		su.pan1 = ui.gameObject;
		// "strelki" hangs under the camera from Obshee; the chest ending receives both panels.
		su.pan2 = GameObject.Find ("strelki");
		Vkl (215, "konec_igri", su.gameObject);
		// The finish stands 10 units past the chest trigger at 215.
		Box (Go ("finish", null, 225, 0.5f, 0, "checkpoint", 2), 1, 10, 1, true);

		// звук семи источников: пилы, гейзеры, лифты
		GameObject zv = KnopkaZvuka ("zvuk2", ui);
		Zvuk_On_Off2 z = zv.AddComponent<Zvuk_On_Off2> ();
		zv.AddComponent<Button> ().onClick.AddListener (z.OnOffZvuk);
		// The array order decides the fields: shar1 to shar4 get the saws and the first geyser,
		// shar11 the second geyser, shar22 the down lift and shar33 the up lift.
		Transform[] shari = { pila1, pila2.transform, full.transform, g.transform, g2.transform, vniz.transform, vverh.transform };
		foreach (Transform t in shari) {
			t.gameObject.AddComponent<AudioSource> ();
		}
		z.shar1 = shari[0];
		z.shar2 = shari[1];
		z.shar3 = shari[2];
		z.shar4 = shari[3];
		z.shar11 = shari[4];
		z.shar22 = shari[5];
		z.shar33 = shari[6];
	}

	// земля от x1 до x2 с верхом на высоте verh
	static void Grunt (string name, float x1, float x2, float verh = 0) {
		// Centre and size come from the ends, e.g. -11 to 24 gives centre 6.5 and width 35; the
		// height verh + 1 puts the bottom at -1 for any verh, e.g. verh 6 gives centre y 2.5.
		Box (Go (name, null, (x1 + x2) / 2, (verh - 1) / 2), x2 - x1, verh + 1, 4);
	}

	// блок на высоте прыжка (низ на 2.7)
	static GameObject Blok (string name, string tag, float x) {
		// The tag passed in ("kamen" or "korobka") is what marks the block's kind.
		GameObject k = Go (name, null, x, 3.2f, 0, tag);
		Box (k, 1, 1, 1);
		return k;
	}

	// чекпоинт vkl_obj: включает своего первого ребенка, в котором лежит vnutri
	static void Vkl (float x, string name, params GameObject[] vnutri) {
		// A 10-high trigger on layer 2 tagged "checkpoint", like the save points, but its payload
		// hangs under one child.
		GameObject v = Go ("vkl_obj", null, x, 0.5f, 0, "checkpoint", 2);
		Box (v, 1, 10, 1, true);
		Transform k = Go (name, v.transform, 0, 0).transform;
		foreach (GameObject o in vnutri) {
			o.transform.parent = k;
		}
		// The child is deactivated last, so every object moved under it is inactive in the
		// hierarchy while keeping its own active flag.
		k.gameObject.SetActive (false);
	}

	// враг: корень с кинематическим телом и T, триггер tag на глубине depth (первый ребенок на высоте vys)
	static T Vrag<T> (string name, string tag, int depth, float x, float y, float vys = 0) where T : Component {
		// The tagged trigger is at the end of a chain of depth children: for depth 2 and
		// "riba_konec", root → chast0 (at vys) → chast1, which carries the tag and a 1 × 0.4 × 1
		// trigger. With depth 0 the trigger lands on the untagged root.
		GameObject root = Go (name, null, x, y, 0, null, Vragi);
		Body (root, true);
		T t = root.AddComponent<T> ();
		Transform c = root.transform;
		for (int i = 0; i < depth; i++) {
			c = Go ("chast" + i, c, 0, i == 0 ? vys : 0, 0, i == depth - 1 ? tag : null, Vragi).transform;
		}
		Box (c.gameObject, 1f, 0.4f, 1f, true);
		return t;
	}

	// босс-звезда: модель, кусачий триггер, полоса жизней и столб, который уходит вниз при смерти
	static boss_zvezda Boss (float x, RectTransform smala, Transform stolb) {
		// The boss has a physics body and a solid box; its biting trigger sits two levels inside
		// the model, tagged like the fish teeth.
		GameObject b = Go ("boss", null, x, 0.75f, 0, null, Vragi);
		Body (b, false);
		Box (b, 1.5f, 1.5f, 1f);
		Transform m = Model (b.transform);
		boss_zvezda z = b.AddComponent<boss_zvezda> ();
		z.collBosstrig = Box (Go ("zubi", Go ("kost", m, 0, 0).transform, 0, 0, 0, "riba_zubi", Vragi), 1.6f, 1.8f, 1f, true);
		z.smalaJiznei = smala;
		z.stolb_otkr = stolb;
		return z;
	}

	// ребенок 0 с аниматором, его ребенок 0 - рендерер с двумя материалами
	static Transform Model (Transform t) {
		// The renderer gets two distinct Material objects per call, so models never share
		// materials.
		Transform m = Go ("model", t, 0, 0).transform;
		m.gameObject.AddComponent<Animator> ();
		Go ("telo", m, 0, 0).AddComponent<MeshRenderer> ().materials = new[] { new Material ("a"), new Material ("b") };
		return m;
	}

	// цепь, которая раз в 5 секунд пускает плиту вниз или вверх
	static chainGo Lift (string name, float x, bool vniz) {
		chainGo ch = Go (name, null, x, 0).AddComponent<chainGo> ();
		ch.vniz = vniz;
		ch.chain = Go ("cep", ch.transform, 0, 0).AddComponent<MeshRenderer> ().transform;
		// Every lift gets the same Plita prefab transform as its plate.
		ch.plastina = Plita.transform;
		return ch;
	}

	// кнопка звука: ребенок 0 с иконками вкл и выкл
	static GameObject KnopkaZvuka (string name, Transform parent) {
		GameObject zv = Ui (name, parent);
		zv.AddComponent<Image> ();
		Transform ik = Ui ("ikonki", zv.transform).transform;
		Ui ("vkl", ik);
		// Only the "vkl" icon shows at first.
		Ui ("vikl", ik).SetActive (false);
		return zv;
	}

	// общее для всех уровней: камера, стрелки, старт, интерфейс, меню и магазин
	static Transform Obshee () {
		// Camera at (3, 2, -10). perezapuskUrovna is added disabled, because enabling it starts a
		// 2 s countdown to reload the scene.
		GameObject cam = Go ("Main Camera", null, 3, 2, -10, "MainCamera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<AudioSource> ();
		Menuha menuha = cam.AddComponent<Menuha> ();
		cam.AddComponent<perezapuskUrovna> ().enabled = false;
		Transform strelki = Go ("strelki", cam.transform, 0, 0).transform;
		// The arrow triggers hang 2 units in front of the camera on layer 5 and move with it.
		Box (Go (">", strelki, 1.4f, -0.8f, 2, null, 5), 0.5f, 0.5f, 0.1f, true);
		Box (Go ("<", strelki, -1.4f, -0.8f, 2, null, 5), 0.5f, 0.5f, 0.1f, true);
		GameObject start = Go ("start", null, 0, 0);
		// The start object spawns the Bob prefab, at itself or at the saved checkpoint child.
		start.AddComponent<save_optimisations> ().pers = Bob.transform;

		// интерфейс: ребенок 4 - пауза
		Transform ui = Ui ("interface", null).transform;
		// Children are added in order (coins, Jizni, A, B, pauza, fps), so inserting one before
		// "pauza" moves it off index 4.
		Transform coins = Ui ("coins", ui).transform;
		Txt ("coins_ten", coins);
		Txt ("coins_text", coins);
		Tri ("serdce", Ui ("Jizni", ui).transform, "serdce_null");
		Ui ("A", ui).AddComponent<EventTrigger> ();
		GameObject b = Ui ("B", ui);
		b.AddComponent<Image> ().sprite = Spr ("zvezda_knopka");
		b.AddComponent<EventTrigger> ();
		Btn ("pauza", ui, menuha.PauseOn);
		GameObject f = Ui ("fps", ui);
		// The fps counter writes to a Text on its own object.
		f.AddComponent<fps> ().fpss = f.AddComponent<Text> ();

		Transform vig = Ui ("viigrash", null).transform;
		Txt ("Vig1", vig);
		Txt ("Vig2", vig);
		// Records the finished level before loading the menu; in the other order the load would
		// come first.
		Btn ("dalshe", vig, () => { menuha.ZapisProidennogoUrovna (); menuha.LoadSceneNomer (0); });
		Btn ("zanovo1", vig, menuha.RestartLvl);
		Btn ("vMenu1", vig, () => menuha.LoadSceneNomer (0));
		Transform pro = Ui ("proigrish", null).transform;
		Btn ("zanovo2", pro, menuha.RestartLvl);
		Btn ("vMenu2", pro, () => menuha.LoadSceneNomer (0));
		Transform pm = Ui ("pauza_menu", null).transform;
		Btn ("prodoljit", pm, menuha.PauseOff);
		Btn ("zanovo3", pm, menuha.RestartLvl);
		Btn ("vMenu3", pm, () => menuha.LoadSceneNomer (0));

		// магазин в игре
		GameObject mag = Ui ("magazin", null);
		Menu_Shop_inGame shop = mag.AddComponent<Menu_Shop_inGame> ();
		Transform coins2 = Ui ("coins2", mag.transform).transform;
		Txt ("coins2_ten", coins2);
		Txt ("coins2_text", coins2);
		shop.jizni = Tri ("jizn", mag.transform, "serdce_null");
		shop.zvezdi = Tri ("zv", mag.transform, "zvezda_null");
		shop.serdce_full = Spr ("serdce_full");
		shop.zvezda_full = Spr ("zvezda_full");
		shop.zvezda_null = Spr ("zvezda_null");
		Btn ("kupitZvezdu", mag.transform, shop.Pokupka_zvezd);
		Btn ("kupitJizn", mag.transform, shop.Pokupka_jiznei);
		Btn ("zakrit", mag.transform, () => mag.SetActive (false));
		// The shop is reached from the lose panel and the pause menu and starts hidden, as does
		// the pause menu.
		Btn ("magazin2", pro, () => mag.SetActive (true));
		Btn ("magazin3", pm, () => mag.SetActive (true));
		mag.SetActive (false);
		pm.gameObject.SetActive (false);

		// Menuha switches between these four panels.
		menuha.menuPausi = pm.gameObject;
		menuha.menuInterfeisa = ui.gameObject;
		menuha.menuProigrish = pro.gameObject;
		menuha.menuViigrash = vig.gameObject;
		return start.transform;
	}

	// улитка: ребенок 0 держит ul_shipi (по бокам), раковину и ul_pancer (сверху)
	static GameObject Ulitka (float x, float y) {
		GameObject u = Go ("ulitka", null, x, y, 0, null, Vragi);
		Body (u, false);
		Box (u, 1f, 0.8f, 0.8f);
		cherepaha c = u.AddComponent<cherepaha> ();
		c.right = false;
		// The snail's mask holds only layer 0 (Zemlya), i.e. 1.
		c.maskaa = 1 << Zemlya;
		Transform telo = Go ("telo", u.transform, 0, 0, 0, null, Vragi).transform;
		telo.gameObject.AddComponent<Animator> ();
		Box (Go ("shipi", telo, 0, -0.1f, 0, "ul_shipi", Vragi), 1.6f, 0.7f, 1f, true);
		Go ("rakushka", telo, 0, 0);
		Box (Go ("pancer", telo, 0, 0.55f, 0, "ul_pancer", Vragi), 1f, 0.3f, 1f, true);
		return u;
	}

	static void BuildMenu () {
		// Camera at (0, 5, -10), with "palec" 10 units in front; the map box is 200 × 40, centred
		// at x 35.
		GameObject cam = Go ("Main Camera", null, 0, 5, -10, "MainCamera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<AudioSource> ();
		Go ("palec", cam.transform, 0, 0, 10);
		Box (Go ("karta", null, 35, 5, 0.5f), 200, 40, 1);

		// карта уровней
		Menu2 menu = Go ("menu", null, 0, 0).AddComponent<Menu2> ();
		menu.cam = cam.transform;
		Transform kartaUi = Ui ("karta_ui", null).transform;
		menu.loadiing = Ui ("zagruzka", null);
		menu.loadiing.SetActive (false);
		menu.panels = new Transform[16];
		for (int i = 0; i < 16; i++) {
			// Slot n sits at x 4.5·n (4.5 to 72), and each panel sits 100 below its slot.
			menu.panels[i] = Go ("panel" + (i + 1), Go ("mesto" + (i + 1), null, 4.5f * (i + 1), 5).transform, 0, -100).transform;
		}
		menu.knopki = new Transform[17];
		for (int i = 0; i < 17; i++) {
			// n is declared inside the loop, so each button loads its own scene, uroven1 → 1 to
			// uroven17 → 17; a lambda over i would read 17 after the loop and load 18 for all.
			int n = i + 1;
			Button k = Btn ("uroven" + n, kartaUi, () => menu.LoadSceneNomer (n));
			Ui ("kolco", k.transform);
			// Only the first level button starts visible.
			k.gameObject.SetActive (i == 0);
			menu.knopki[i] = k.transform;
		}

		// магазин в меню
		Menu_shop shop = Ui ("magazin_ui", null).AddComponent<Menu_shop> ();
		Transform sUi = shop.transform;
		Button ks = Btn ("knopkaMagazin", sUi, shop.OpenShop);
		Ui ("nadpis", ks.transform);
		shop.buttonShop = ks.gameObject;
		GameObject m = Ui ("magazin", sUi);
		shop.menuShop = m;
		Btn ("zakrit", m.transform, shop.OpenShop);
		shop.money1 = Txt ("monet1", sUi);
		shop.money2 = Txt ("monet2", m.transform);
		shop.jizni = Tri ("serdce", m.transform, "serdce_null");
		shop.zvezdi = Tri ("zvezda", m.transform, "zvezda_null");
		shop.serdce_full = Spr ("serdce_full");
		shop.zvezda_full = Spr ("zvezda_full");
		shop.seraya_knopka = Spr ("seraya_knopka");
		shop.chernaya_knopka = Spr ("chernaya_knopka");
		shop.ottenok_knopok = new Image[8];
		for (int i = 0; i < 8; i++) {
			// Copied per iteration for the same reason as n in the level buttons; ottenok_knopok
			// keeps each button's own Image, since the icons are separate child objects.
			int n = i;
			Button v = Btn ("vesh" + i, m.transform, () => shop.ViborSmotki (n));
			Img ("ikonka", v.transform, "vesh" + i);
			Img ("galochka", v.transform, "galochka");
			Img ("cena", v.transform, "cena");
			shop.ottenok_knopok[i] = v.GetComponent<Image> ();
		}
		shop.knopkaBuy = Btn ("kupit", m.transform, shop.PokupkaVeshi);
		// The buy button starts unusable.
		shop.knopkaBuy.interactable = false;
		Btn ("kupitZvezdu", m.transform, shop.Pokupka_zvezd);
		Btn ("kupitJizn", m.transform, shop.Pokupka_jiznei);
		Transform pers = Go ("personaj", null, -3, 0).transform;
		shop.persKrutitsya = pers;
		shop.persTelo = Go ("telo", pers, 0, 0.5f).AddComponent<SkinnedMeshRenderer> ();
		shop.veshi = Veshi (pers);
		shop.skini_persa = new Material[] { new Material ("skin0"), new Material ("skin1") };
		m.SetActive (false);

		// оценка игры
		RateGame r = Go ("ocenka", null, 0, 0).AddComponent<RateGame> ();
		// The rating panel and its three buttons start hidden.
		r.panelRate = Ui ("panelRate", null);
		Btn ("zakrit_ocenku", r.panelRate.transform, r.ClosePanel);
		Btn ("market", r.panelRate.transform, r.OpnMarket);
		Btn ("pozje", r.panelRate.transform, r.OpnLater);
		r.panelRate.SetActive (false);

		// звук
		GameObject zv = KnopkaZvuka ("zvuk", null);
		// The menu's sound button hangs at the root and uses Zvuk_On_Off, not the level's
		// Zvuk_On_Off2.
		Zvuk_On_Off z = zv.AddComponent<Zvuk_On_Off> ();
		zv.AddComponent<Button> ().onClick.AddListener (z.OnOffZvuk);
	}
}
