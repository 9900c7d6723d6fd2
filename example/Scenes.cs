using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Builds the game's scenes in code, the part that Unity's scene files play: scene 0 is the main
/// menu, 1 to 17 a level (one layout serves every index). Art is named blank placeholders.
/// </summary>
public static class Scenes {

	public const int Zemlya = 0, Igrok = 9, Bonus = 10, Vragi = 11;
	public static GameObject Bob, Snarad;		// prefab assets
	static Dictionary<string, Sprite> kartinki = new Dictionary<string, Sprite> ();

	public static void Register () {
		kartinki.Clear ();
		Host.RegisterScene ("Menu", BuildMenu);
		for (int i = 1; i <= 17; i++) {
			Host.RegisterScene ("Level" + i, BuildLevel);
		}
		Snarad = Go ("snarad_zvezda", null, 0, 0, 0, null, 2);
		Body (Snarad, true);
		Box (Snarad, 0.4f, 0.4f, 0.4f, true);
		Snarad.AddComponent<snarad_zvezda> ();
		Host.MarkAsset (Snarad);
		Bob = BuildBob ();
		Host.MarkAsset (Bob);
	}

	public static Sprite Spr (string n) {
		if (!kartinki.ContainsKey (n)) {
			kartinki[n] = new Sprite (n);
		}
		return kartinki[n];
	}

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

	public static BoxCollider Box (GameObject g, float sx, float sy, float sz, bool trigger = false, float cy = 0) {
		BoxCollider b = g.AddComponent<BoxCollider> ();
		b.size = new Vector3 (sx, sy, sz);
		b.center = new Vector3 (0, cy, 0);
		b.isTrigger = trigger;
		return b;
	}

	public static Rigidbody Body (GameObject g, bool kinematic) {
		Rigidbody r = g.AddComponent<Rigidbody> ();
		r.isKinematic = kinematic;
		r.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
		return r;
	}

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
		GameObject[] veshi = new GameObject[7];
		for (int i = 0; i < 7; i++) {
			veshi[i] = Go (imena[i], model, 0, 1);
		}
		return veshi;
	}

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
		bob.vzriv.gameObject.SetActive (false);
		bob.vzriv2.gameObject.SetActive (false);
		bob.effectPrijka = Go ("effectPrijka", g.transform, 0, 0).AddComponent<ParticleSystem> ();
		bob.maska = 1 << Vragi;
		bob.maska_vpered = 1 << Zemlya;
		bob.maska_vpered_reverse = 1 << Zemlya;
		bob.noBonus = (1 << Zemlya) | (1 << Vragi);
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

	static void BuildLevel () {
		GameObject cam = Go ("Main Camera", null, 3, 2, -10, "MainCamera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<AudioSource> ();
		Menuha menuha = cam.AddComponent<Menuha> ();
		cam.AddComponent<perezapuskUrovna> ().enabled = false;
		Box (Go (">", cam.transform, 1.4f, -0.8f, 2, null, 5), 0.5f, 0.5f, 0.1f, true);
		Box (Go ("<", cam.transform, -1.4f, -0.8f, 2, null, 5), 0.5f, 0.5f, 0.1f, true);

		// земля с ямой от 20 до 24, стены по краям
		Box (Go ("zemlya", null, 5, -0.5f), 30, 1, 4);
		Box (Go ("zemlya2", null, 42, -0.5f), 36, 1, 4);
		Box (Go ("stena", null, -10.5f, 1.5f), 1, 3, 4);
		Box (Go ("stena2", null, 60.5f, 1.5f), 1, 3, 4);

		GameObject start = Go ("start", null, 0, 0);
		start.AddComponent<save_optimisations> ().pers = Bob.transform;
		Box (Go ("1", start.transform, 30, 0.5f, 0, "checkpoint", 2), 1, 1, 1, true);
		Box (Go ("finish", null, 55, 0.5f, 0, "checkpoint", 2), 1, 1, 1, true);
		Box (Go ("monetka", null, 3, 0.5f, 0, "coin", Bonus), 0.5f, 0.5f, 0.5f, true);
		Box (Go ("monetka", null, 4, 0.5f, 0, "coin", Bonus), 0.5f, 0.5f, 0.5f, true);
		Box (Go ("zvezda", null, 6, 0.5f, 0, "zvezda", Bonus), 0.5f, 0.5f, 0.5f, true);
		Box (Go ("burger", null, 8, 0.5f, 0, "burger", Bonus), 0.5f, 0.5f, 0.5f, true);
		Ulitka (16, 0.4f);

		// интерфейс: ребенок 4 - пауза
		Transform ui = Ui ("interface", null).transform;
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
		f.AddComponent<fps> ().fpss = f.AddComponent<Text> ();

		Transform vig = Ui ("viigrash", null).transform;
		Txt ("Vig1", vig);
		Txt ("Vig2", vig);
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
		Btn ("magazin2", pro, () => mag.SetActive (true));
		Btn ("magazin3", pm, () => mag.SetActive (true));
		mag.SetActive (false);
		pm.gameObject.SetActive (false);

		menuha.menuPausi = pm.gameObject;
		menuha.menuInterfeisa = ui.gameObject;
		menuha.menuProigrish = pro.gameObject;
		menuha.menuViigrash = vig.gameObject;
	}

	// улитка: ребенок 0 держит ul_shipi (по бокам), раковину и ul_pancer (сверху)
	public static GameObject Ulitka (float x, float y) {
		GameObject u = Go ("ulitka", null, x, y, 0, null, Vragi);
		Body (u, false);
		Box (u, 1f, 0.8f, 0.8f);
		cherepaha c = u.AddComponent<cherepaha> ();
		c.right = false;
		c.maskaa = 1 << Zemlya;
		Transform telo = Go ("telo", u.transform, 0, 0, 0, null, Vragi).transform;
		telo.gameObject.AddComponent<Animator> ();
		Box (Go ("shipi", telo, 0, -0.1f, 0, "ul_shipi", Vragi), 1.6f, 0.7f, 1f, true);
		Go ("rakushka", telo, 0, 0);
		Box (Go ("pancer", telo, 0, 0.55f, 0, "ul_pancer", Vragi), 1f, 0.3f, 1f, true);
		return u;
	}

	static void BuildMenu () {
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
			menu.panels[i] = Go ("panel" + (i + 1), Go ("mesto" + (i + 1), null, 4.5f * (i + 1), 5).transform, 0, -100).transform;
		}
		menu.knopki = new Transform[17];
		for (int i = 0; i < 17; i++) {
			int n = i + 1;
			Button k = Btn ("uroven" + n, kartaUi, () => menu.LoadSceneNomer (n));
			Ui ("kolco", k.transform);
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
			int n = i;
			Button v = Btn ("vesh" + i, m.transform, () => shop.ViborSmotki (n));
			Img ("ikonka", v.transform, "vesh" + i);
			Img ("galochka", v.transform, "galochka");
			Img ("cena", v.transform, "cena");
			shop.ottenok_knopok[i] = v.GetComponent<Image> ();
		}
		shop.knopkaBuy = Btn ("kupit", m.transform, shop.PokupkaVeshi);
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
		r.panelRate = Ui ("panelRate", null);
		Btn ("zakrit_ocenku", r.panelRate.transform, r.ClosePanel);
		Btn ("market", r.panelRate.transform, r.OpnMarket);
		Btn ("pozje", r.panelRate.transform, r.OpnLater);
		r.panelRate.SetActive (false);

		// звук
		GameObject zv = Ui ("zvuk", null);
		Zvuk_On_Off z = zv.AddComponent<Zvuk_On_Off> ();
		zv.AddComponent<Image> ();
		zv.AddComponent<Button> ().onClick.AddListener (z.OnOffZvuk);
		Transform ik = Ui ("ikonki", zv.transform).transform;
		Ui ("vkl", ik);
		Ui ("vikl", ik).SetActive (false);
	}
}
