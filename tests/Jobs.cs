using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of ../shared/JOBS.md, played in the example's scenes.
public class Jobs {

	static Image Serdce (int i) { return H.F ("Jizni").transform.GetChild (i).GetComponent<Image> (); }

	[Fact]
	public void L1_LevelStart () {
		H.Reset (true, ("coins", 7), ("HP", 2), ("zvezdi", 2), ("head", 1), ("face", 1), ("body", 1));
		save_optimisations.nomerPoint = 1;
		H.Vzorvalsa (true);
		H.Load (1);
		Assert.Equal (30f, H.BobPos.x, 1);
		Assert.Equal ("7", H.Txt ("coins_text"));
		Assert.Equal ("serdce_full", Serdce (1).sprite.name);
		Assert.Equal ("serdce_null", Serdce (2).sprite.name);
		Assert.Equal (0.7274f, H.F ("B").GetComponent<Image> ().color.a, 3);
		Transform model = H.Bob.transform.Find ("model");
		Assert.True (model.Find ("shlapa").gameObject.activeSelf);
		Assert.True (model.Find ("maska").gameObject.activeSelf);
		Assert.True (model.Find ("jetpack").gameObject.activeSelf);
		Assert.False (model.Find ("rubashka").gameObject.activeSelf);
		Assert.Equal ("skin1", model.Find ("telo").GetComponent<SkinnedMeshRenderer> ().material.name);
		Assert.True (H.Heard ("sound: vzrivRiverse"));
		Assert.True (H.Bob.transform.Find ("vzriv2").gameObject.activeSelf);
	}

	[Fact]
	public void L2_Walk () {
		H.Start (1);
		Host.SetAxis ("Horizontal", 1);
		Host.Run (30);
		Assert.Equal (2.5f, H.BobPos.x, 1);
		Assert.Equal (H.BobPos.x + 3f, H.F ("Main Camera").transform.position.x, 1);
		Assert.InRange (H.Bob.transform.eulerAngles.y, 80f, 91f);
		Assert.Equal (5f, H.Bob.transform.eulerAngles.x, 1);
		H.Put (-9f, 0f);
		Host.SetAxis ("Horizontal", -1);
		Host.Run (30);
		Assert.InRange (H.BobPos.x, -9.45f, -9f);
		Assert.True (H.F ("Main Camera").transform.position.x - H.BobPos.x < 1.5f);

		H.Start (1, false);
		Host.SetTouches (new Vector2 (691, 74));
		Host.Run (30);
		float x = H.BobPos.x;
		Assert.True (x > 1f);
		Assert.Equal (x + 3f, H.F ("Main Camera").transform.position.x, 1);
		Host.SetTouches (new Vector2 (109, 74));
		Host.Run (40);
		Assert.True (H.BobPos.x < x);
		Assert.InRange (H.Bob.transform.eulerAngles.y, 180f, 271f);
	}

	[Fact]
	public void L3_Jump () {
		H.Start (1);
		Host.MouseClick (0);
		Host.Run (10);
		Assert.True (H.BobPos.y > 1f);
		Host.Run (60);
		Assert.Equal (0f, H.BobPos.y, 1);

		H.Start (1, false);
		H.Click ("A");
		Host.Run (10);
		Assert.True (H.BobPos.y > 1f);
	}

	[Fact]
	public void L4_Shoot () {
		H.Start (1, false, ("zvezdi", 1));
		boss_zvezda boss = H.Boss (6f);
		Host.Run (1);
		H.Click ("B");
		Host.Run (1);
		Assert.Equal (0, H.P ("zvezdi"));
		Assert.Equal (0.2274f, H.F ("B").GetComponent<Image> ().color.a, 3);
		Assert.True (H.F ("snarad_zvezda(Clone)"));
		H.Click ("B");
		Assert.Single (Host.Objects (), g => g.name == "snarad_zvezda(Clone)");
		Host.Run (40);
		Assert.Equal (-80f, boss.smalaJiznei.localPosition.x, 1);
		Assert.Null (H.F ("snarad_zvezda(Clone)"));
	}

	[Fact]
	public void L5_PickUps () {
		H.Start (1, true, ("HP", 1));
		Host.SetAxis ("Horizontal", 1);
		Host.Run (100);
		Assert.Equal ("2", H.Txt ("coins_text"));
		Assert.Equal (1, H.P ("zvezdi"));
		Assert.Equal (2, H.P ("HP"));
		Assert.Equal ("serdce_full", Serdce (1).sprite.name);
		Assert.Equal (0.6274f, H.F ("B").GetComponent<Image> ().color.a, 3);
		Assert.True (H.Heard ("sound: monetkaPik"));
	}

	[Fact]
	public void L6_StompSnail () {
		H.Start (1);
		GameObject u = H.F ("ulitka");
		u.GetComponent<cherepaha> ().enabled = false;
		H.Put (u.transform.position.x - 0.2f, 1.2f, 5);
		Assert.Equal ("ul_vdome", u.transform.GetChild (0).Find ("pancer").tag);
		Assert.Null (u.transform.GetChild (0).Find ("shipi"));
		Assert.True (u.transform.GetChild (0).GetComponent<Animator> ().GetTrigger ("enter"));
		Assert.True (H.BobBody.velocity.y > 5f);
		Host.Run (150);
		Assert.True (H.Bob);
		Assert.Null (H.F ("ulitka"));
	}

	[Fact]
	public void L7_HurtAndFall () {
		H.Start (1, true, ("HP", 2), ("coins", 5));
		H.Put (22f, 1f, 60);
		Assert.Null (H.Bob);
		Assert.Equal (1, H.P ("HP"));
		Assert.True (H.F ("Main Camera").GetComponent<perezapuskUrovna> ().enabled);
		Assert.Null (H.F ("pauza"));
		Assert.True (H.Heard ("sound: padenieZv"));
		Assert.True (H.Heard ("ad: interstitial"));
		Host.Run (130);
		Assert.Equal (0f, H.BobPos.x, 1);
		Assert.Equal ("5", H.Txt ("coins_text"));
		Assert.Equal ("serdce_null", Serdce (1).sprite.name);
	}

	[Fact]
	public void L8_Checkpoints () {
		H.Start (1);
		GameObject v = Scenes.Go ("vkl_obj", null, 40, 0.5f, 0, "checkpoint", 2);
		Scenes.Box (v, 1, 1, 1, true);
		Scenes.Go ("skritoe", v.transform, 0, 5).SetActive (false);
		H.Put (30f, 0f, 3);
		Assert.Equal (1, save_optimisations.nomerPoint);
		H.Put (40f, 0f, 3);
		Assert.True (H.F ("skritoe"));
		H.Put (55f, 0f, 3);
		Assert.True (H.F ("viigrash"));
		Assert.Null (H.F ("interface"));
		Assert.Equal ("0", H.Txt ("Vig1"));
	}

	[Fact]
	public void L9_Platforms () {
		H.Start (1);
		GameObject p = Scenes.Go ("plastina", null, 5, 2);
		Scenes.Box (p, 3, 0.5f, 2);
		plastina_pravo_levo1 pl = p.AddComponent<plastina_pravo_levo1> ();
		Scenes.Box (Scenes.Go ("kit", p.transform, 0, 0.5f, 0, "plastina_parent", 2), 2.5f, 0.6f, 1, true);
		GameObject c = Scenes.Go ("collkit", null, -5, 0.5f, 0, "plastina_parent", 2);
		Scenes.Box (c, 1, 1, 1, true);
		Scenes.Box (Scenes.Go ("stopkit", null, -8, 0.5f, 0, "plastina_parent", 2), 1, 1, 1, true);
		H.Put (5f, 3f, 30);
		Assert.True (pl.mojno);
		Assert.Equal ("kit", H.Bob.transform.parent.name);
		float x = H.BobPos.x;
		Host.Run (30);
		Assert.Equal (x + 1f, H.BobPos.x, 1);
		Host.Run (150);
		x = p.transform.position.x;
		Host.Run (10);
		Assert.True (p.transform.position.x < x);
		H.Put (-5f, 0f, 3);
		H.Put (-3f, 0f, 3);
		Assert.Equal ("collkit", H.Bob.transform.parent.name);
		H.Put (-8f, 0f, 3);
		Assert.Null (H.Bob.transform.parent);
	}

	[Fact]
	public void L10_BlocksFromBelow () {
		H.Start (1);
		GameObject k = Scenes.Go ("kamen", null, 0, 3.2f, 0, "kamen");
		Scenes.Box (k, 1, 1, 1);
		kamenuka ka = k.AddComponent<kamenuka> ();
		ka.enabled = false;
		H.Enemy<riba1> ("riba_konec", 1, 0f, 4f);
		Host.MouseClick (0);
		float verh = 0f;
		for (int i = 0; i < 30; i++) {
			Host.Run (1);
			verh = System.Math.Max (verh, k.transform.position.y);
		}
		Assert.True (verh > 3.3f);
		Host.Run (60);
		Assert.Equal (3.2f, k.transform.position.y, 3);
		Assert.False (ka.enabled);
		Host.Run (90);
		Assert.Null (H.F ("vrag"));

		GameObject b = Scenes.Go ("korobka", null, -5, 3.2f, 0, "korobka");
		Scenes.Box (b, 1, 1, 1);
		b.AddComponent<korobka> ().enabled = false;
		GameObject u = Scenes.Ulitka (-5f, 4.1f);
		H.Put (-5f, 0f, 2);
		Host.MouseClick (0);
		Host.Run (20);
		Assert.Null (H.F ("korobka"));
		Assert.False (u.GetComponent<cherepaha> ().enabled);
		Assert.True (H.Heard ("sound: boxHit"));
	}

	[Fact]
	public void L11_CrumblingStone () {
		H.Start (1);
		GameObject s = Scenes.Go ("razlom", null, -5, 0.25f);
		Scenes.Box (s, 2, 0.5f, 2);
		Scenes.Box (Scenes.Go ("verh", s.transform, 0, 0.35f, 0, "kamen_razlom", 2), 2, 0.3f, 1, true);
		kamenuka_razlom r = s.AddComponent<kamenuka_razlom> ();
		r.enabled = false;
		H.Put (-5f, 0.6f, 10);
		Assert.True (r.enabled);
		Host.Run (60);
		Assert.True (s.transform.position.y < 0f);
		Host.Run (200);
		Assert.Null (H.F ("razlom"));
	}

	[Fact]
	public void L12_SawStart () {
		H.Start (1);
		circularka3 c3 = H.Pila ();
		c3.enabled = false;
		Transform c = c3.transform;
		Scenes.Box (Scenes.Go ("2", null, -5, 0.5f, 0, "start_pili", 2), 1, 1, 1, true);
		H.Put (-5f, 0f, 3);
		Assert.True (c3.enabled);
		Assert.Equal (-45.7f, c.GetChild (0).localPosition.z, 1);
		Assert.Null (H.F ("chast2"));
	}

	[Fact]
	public void L13_PauseAndResume () {
		H.Start (1);
		H.Click ("pauza");
		Assert.True (H.F ("pauza_menu"));
		Assert.Equal (0f, Time.timeScale);
		Assert.False (H.Bob.GetComponent<GoGoBob> ().enabled);
		Host.SetAxis ("Horizontal", 1);
		Host.Run (30);
		Assert.Equal (0f, H.BobPos.x, 2);
		H.Click ("prodoljit");
		Host.Run (30);
		Assert.True (H.BobPos.x > 2f);
		Assert.Null (H.F ("pauza_menu"));
		Assert.True (H.F ("interface"));
	}

	[Fact]
	public void L14_RestartLeaveRecord () {
		H.Start (3);
		H.Put (30f, 0f, 3);
		H.Click ("pauza");
		H.Click ("zanovo3");
		Host.Run (3);
		Assert.Equal (0, save_optimisations.nomerPoint);
		Assert.Equal (0f, H.BobPos.x, 1);
		Assert.Equal (1f, Time.timeScale);
		H.Put (3f, 0f, 2);
		H.Put (30f, 0f, 2);
		H.Put (55f, 0f, 3);
		H.Click ("dalshe");
		Host.Run (1);
		Assert.Equal (0, save_optimisations.nomerPoint);
		Assert.Equal (1, H.P ("coins"));
		Assert.Equal (4, H.P ("proideno"));
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void L15_InGameShop () {
		H.Start (1, true, ("coins", 25), ("HP", 1), ("zvezdi", 2));
		H.Click ("pauza");
		H.Click ("magazin3");
		Assert.Equal ("25", H.Txt ("coins2_text"));
		H.Click ("kupitJizn");
		Assert.Equal (2, H.P ("HP"));
		H.Click ("kupitZvezdu");
		Assert.Equal (3, H.P ("zvezdi"));
		H.Click ("kupitZvezdu");
		Assert.Equal ("5", H.Txt ("coins2_text"));
		H.Click ("zakrit");
		H.Click ("prodoljit");
		Assert.Equal ("serdce_full", Serdce (1).sprite.name);
		Assert.Equal ("5", H.Txt ("coins_text"));
		Assert.Equal (0.8274f, H.F ("B").GetComponent<Image> ().color.a, 3);
	}

	[Fact]
	public void M1_ShopPanel () {
		H.Start (0, false, ("zvezdi", 1), ("coins", 15));
		Assert.Equal ("15", H.Txt ("monet1"));
		Transform n = H.F ("nadpis").transform;
		Transform pers = H.F ("personaj").transform;
		float x = n.localPosition.x;
		Host.Run (10);
		Assert.NotEqual (x, n.localPosition.x);
		Assert.InRange (pers.localEulerAngles.y, 340f, 355f);
		H.Click ("knopkaMagazin");
		Assert.Null (H.F ("knopkaMagazin"));
		Assert.Equal (3, H.P ("HP"));
		Assert.Equal ("serdce_full", H.Spr ("serdce2"));
		Assert.Equal ("zvezda_full", H.Spr ("zvezda0"));
		Assert.Equal ("zvezda_null", H.Spr ("zvezda1"));
		H.Click ("zakrit");
		Assert.Null (H.F ("magazin"));
		Assert.True (H.F ("knopkaMagazin"));
	}

	[Fact]
	public void M2_Outfit () {
		H.Start (0, false, ("coins", 100));
		H.Click ("knopkaMagazin");
		Button kupit = H.F ("kupit").GetComponent<Button> ();
		Assert.False (kupit.interactable);
		H.Click ("vesh1");
		Assert.True (kupit.interactable);
		Assert.True (H.F ("shlapa"));
		Assert.Equal (0, H.P ("head"));
		H.Click ("kupit");
		Assert.Equal (70, H.P ("coins"));
		Assert.Equal (1, H.P ("head"));
		Assert.Null (H.F ("vesh1").transform.Find ("cena").gameObject.activeSelf ? H.F ("vesh1") : null);
		Assert.Equal ("70", H.Txt ("monet2"));
		H.Click ("vesh5");
		Assert.False (kupit.interactable);
		Assert.True (H.F ("maska"));
		H.Click ("vesh0");
		Assert.Null (H.F ("shlapa"));
		Assert.Null (H.F ("maska"));
		Assert.Equal ("seraya_knopka", H.Spr ("vesh0"));
	}

	[Fact]
	public void M3_BuyStarsAndLives () {
		H.Start (0, false, ("coins", 20), ("HP", 1), ("zvezdi", 2));
		H.Click ("knopkaMagazin");
		H.Click ("kupitJizn");
		Assert.Equal (2, H.P ("HP"));
		Assert.Equal ("serdce_full", H.Spr ("serdce1"));
		H.Click ("kupitZvezdu");
		Assert.Equal (3, H.P ("zvezdi"));
		Assert.Equal ("zvezda_full", H.Spr ("zvezda2"));
		Assert.Equal ("0", H.Txt ("monet1"));
		H.Click ("kupitJizn");
		Assert.Equal (2, H.P ("HP"));
	}

	[Fact]
	public void M4_LevelMap () {
		H.Reset (false, ("proideno", 3));
		Menu2.proideno_old = 1;
		H.Load (0);
		Assert.True (H.F ("uroven3"));
		Assert.Null (H.F ("uroven4"));
		Transform kolco = H.F ("uroven3").transform.GetChild (0);
		float s = kolco.localScale.x;
		Transform cam = H.F ("Main Camera").transform;
		Host.Run (57);
		Assert.NotEqual (s, kolco.localScale.x);
		Assert.Equal (3f, cam.position.x, 2);
		Host.MousePress (new Vector3 (400, 240, 0));
		Host.Run (1);
		Host.MouseMove (new Vector3 (300, 240, 0));
		Host.Run (1);
		Host.MouseRelease ();
		Assert.InRange (cam.position.x, 5.4f, 5.5f);
		H.Click ("uroven2");
		Assert.True (H.F ("zagruzka"));
		Host.Run (10);
		Assert.Equal (2, SceneManager.GetActiveScene ().buildIndex);
		H.Load (0);
		H.Click ("uroven1");
		Host.Run (10);
		H.Load (0);
		Assert.InRange (H.F ("Main Camera").transform.position.x, 5.4f, 5.5f);
	}

	[Fact]
	public void M5_RatePrompt () {
		H.Start (0, false, ("rated", 16));
		Assert.True (H.F ("panelRate"));
		Assert.Equal (1, H.P ("rated"));
		H.Click ("market");
		Assert.Equal (-80, H.P ("rated"));
		Assert.True (H.Heard ("market://details"));
		Assert.Null (H.F ("panelRate"));
	}

	[Fact]
	public void M6_SoundSwitch () {
		H.Start (0);
		AudioSource a = H.F ("Main Camera").GetComponent<AudioSource> ();
		H.Click ("zvuk");
		Assert.Equal (-1, H.P ("zvukOn"));
		Assert.False (a.enabled);
		Assert.True (H.F ("vikl"));
		H.Click ("zvuk");
		Assert.Equal (1, H.P ("zvukOn"));
		Assert.True (a.enabled);
		Assert.Null (H.F ("vikl"));
		H.Click ("zvuk");
		H.Load (0);
		Assert.False (H.F ("Main Camera").GetComponent<AudioSource> ().enabled);
		Assert.True (H.F ("vikl"));
		H.Load (1);
		Assert.False (H.F ("Main Camera").GetComponent<AudioSource> ().enabled);

		GameObject z = Scenes.Ui ("zvuk2", null);
		Zvuk_On_Off2 z2 = z.AddComponent<Zvuk_On_Off2> ();
		z.AddComponent<Button> ().onClick.AddListener (z2.OnOffZvuk);
		Transform ik = Scenes.Ui ("ikonki", z.transform).transform;
		Scenes.Ui ("vkl", ik);
		Scenes.Ui ("vikl2", ik).SetActive (false);
		string[] shari = { "shar1", "shar2", "shar3", "shar4", "shar11", "shar22", "shar33" };
		foreach (string n in shari) {
			Transform t = Scenes.Go (n, null, 0, 0).transform;
			t.gameObject.AddComponent<AudioSource> ();
			typeof(Zvuk_On_Off2).GetField (n).SetValue (z2, t);
		}
		Host.Run (1);
		Assert.True (H.F ("vikl2"));
		Assert.All (shari, n => Assert.False (H.F (n).GetComponent<AudioSource> ().enabled));
		H.Click ("zvuk2");
		Assert.Equal (1, H.P ("zvukOn"));
		Assert.All (shari, n => Assert.True (H.F (n).GetComponent<AudioSource> ().enabled));
		H.Click ("zvuk2");
		Assert.Equal (-1, H.P ("zvukOn"));
		Assert.All (shari, n => Assert.False (H.F (n).GetComponent<AudioSource> ().enabled));
	}

	[Fact]
	public void O1_WalkingEnemy () {
		H.Start (1);
		Scenes.Box (Scenes.Go ("stenka", null, 12, 1), 0.5f, 2, 4);
		Transform u = H.F ("ulitka").transform;
		Host.Run (57);
		Assert.Equal (16f - 2.8125f, u.position.x, 1);
		Host.Run (120);
		Assert.True (u.position.x > 13f);
		Assert.InRange (u.eulerAngles.y, 0f, 30f);
		u.GetComponent<Rigidbody> ().position = new Vector3 (22, 2, 0);
		Host.Run (60);
		Assert.Null (H.F ("ulitka"));
	}

	[Fact]
	public void O2_StarBoss () {
		H.Start (1);
		Object.Destroy (H.F ("ulitka"));
		boss_zvezda boss = H.Boss (10f);
		Transform b = boss.transform;
		Host.Run (90);
		Assert.False (boss.right);
		float x = b.position.x;
		Host.Run (30);
		Assert.Equal (x - 1.5f, b.position.x, 1);
		GameObject riba = Scenes.Go ("riba", null, b.position.x - 1.2f, 1f, 0, "riba_zubi");
		Scenes.Body (riba, true);
		Scenes.Box (riba, 1, 1, 1);
		Host.Run (5);
		Assert.Equal ("boss_zvezda", boss.collBosstrig.tag);
		Object.Destroy (riba);
		x = b.position.x;
		Host.Run (60);
		Assert.Equal (x, b.position.x, 2);
		boss.MinusJizn ();
		boss.MinusJizn ();
		Assert.Equal (-80f, boss.smalaJiznei.localPosition.x, 1);
		Host.Run (130);
		Assert.Equal ("riba_zubi", boss.collBosstrig.tag);
		boss.MinusJiznZv ();
		boss.MinusJiznZv ();
		H.Put (b.position.x + 5f, 0f);
		for (int i = 0; i < 300 && !boss.right; i++) {
			Host.Run (1);
		}
		x = b.position.x;
		Host.Run (30);
		Assert.InRange (b.position.x - x, 2.8f, 3.2f);
		boss.MinusJiznZv ();
		boss.MinusJiznZv ();
		Assert.Equal ("Untagged", boss.collBosstrig.tag);
		Host.Run (200);
		Assert.True (boss.stolb_otkr.position.y < -1f);
		Host.Run (120);
		Assert.Null (H.F ("boss"));
	}

	[Fact]
	public void O3_Saws () {
		H.Start (1);
		Transform c1 = Scenes.Go ("c1", null, 0, 5).AddComponent<circularka1> ().transform;
		GameObject c2 = Scenes.Go ("c2", null, 5, 5);
		Transform p2 = Scenes.Go ("pila", c2.transform, 0, 0).transform;
		c2.AddComponent<circularka2> ().doNachala = 0.5f;
		Host.Run (30);
		Assert.Equal (0f, p2.localPosition.z, 2);
		Assert.True ((c1.rotation * Vector3.up).y < 0f);
		Assert.True ((c1.rotation * Vector3.up).z > 0f);
		Host.Run (60);
		Assert.Equal (1.25f, p2.localPosition.z, 1);
		Host.Run (240);
		Assert.True (p2.localPosition.z < 2f);

		Transform c = H.Pila ().transform;
		Host.Run (60);
		Assert.Equal (0f, c.GetChild (0).localPosition.y, 2);
		Assert.Equal (3.283f, c.GetChild (1).localPosition.y, 2);
		Host.Run (60);
		Assert.True (c.GetChild (0).localPosition.z < -0.9f);
	}

	[Fact]
	public void O4_ChainLift () {
		H.Start (1);
		GameObject plita = Scenes.Go ("plita", null, 0, 0);
		plita.AddComponent<plastina_verh_vniz> ();
		Host.MarkAsset (plita);
		chainGo ch = null;
		foreach (bool vniz in new[] { true, false }) {
			ch = Scenes.Go ("chain", null, vniz ? 0 : 5, 10).AddComponent<chainGo> ();
			ch.vniz = vniz;
			ch.chain = Scenes.Go ("cep", null, 0, 10).AddComponent<MeshRenderer> ().transform;
			ch.plastina = plita.transform;
		}
		Host.Run (90);
		var y = Host.Objects ().Where (g => g.name == "plita(Clone)").Select (g => g.transform.position.y).OrderBy (v => v).ToList ();
		Assert.Equal (2, y.Count);
		Assert.Equal (2.5f + 1f, y[0], 1);
		Assert.Equal (17.5f - 1f, y[1], 1);
		Assert.True (ch.chain.GetComponent<MeshRenderer> ().material.GetTextureOffset ("_MainTex").x < -1f);
		Host.Run (600);
		Assert.Equal (4, Host.Objects ().Count (g => g.name == "plita(Clone)"));
	}

	[Fact]
	public void O5_Geysers () {
		H.Start (1);
		GameObject g = Scenes.Go ("geizer", null, 0, 20);
		Transform struya = Scenes.Go ("struya", g.transform, 0, 4).transform;
		Transform lava = Scenes.Go ("lava", g.transform, 0, 0).transform;
		Scenes.Go ("ogon", lava, 0, 0).SetActive (false);
		Scenes.Go ("iskri", g.transform, 0, 0).SetActive (false);
		g.AddComponent<geizer1> ().ojidanie = 1f;
		Host.Run (20);
		Assert.Null (H.F ("iskri"));
		Host.Run (10);
		Assert.True (H.F ("iskri"));
		Host.Run (50);
		Assert.True (H.F ("ogon"));
		Assert.True (lava.localPosition.y > 0.1f);
		Assert.True (struya.localPosition.y > 5f);
		Host.Run (420);
		Assert.Equal (4f, struya.localPosition.y, 2);
		Assert.Null (H.F ("iskri"));
		Assert.Null (H.F ("ogon"));

		GameObject g2 = Scenes.Go ("geizer2", null, 10, 20);
		Transform s2 = Scenes.Go ("struya2", g2.transform, 0, 4).transform;
		Scenes.Go ("iskri2", g2.transform, 0, 0).SetActive (false);
		g2.AddComponent<geizer2> ();
		Host.Run (180);
		Assert.Equal (4f + 7f * 3f, s2.localPosition.y, 0);
		Host.Run (130);
		Assert.Equal (4f, s2.localPosition.y, 2);
		Assert.True (H.F ("iskri2"));
	}

	[Fact]
	public void O6_CaterpillarSpit () {
		H.Start (1);
		GameObject plevok = Scenes.Go ("plevok", null, 0, 0);
		Scenes.Body (plevok, true);
		Scenes.Box (plevok, 0.3f, 0.3f, 0.3f);
		plevok.AddComponent<guseneca_plevok> ();
		Host.MarkAsset (plevok);
		GameObject gus = Scenes.Go ("gusenica", null, -5, 0.5f);
		gusenica_scr gs = gus.AddComponent<gusenica_scr> ();
		gs.plevok = plevok.transform;
		gs.rot = Scenes.Go ("rot", gus.transform, -0.6f, 1).transform;
		Host.Run (125);
		Transform p = H.F ("plevok(Clone)").transform;
		Assert.True (p.position.x < -5.6f);
		Assert.True (p.GetComponent<Rigidbody> ().isKinematic);
		Host.Run (30);
		Assert.False (p.GetComponent<Rigidbody> ().isKinematic);
		Host.Run (30);
		Assert.Null (H.F ("plevok(Clone)"));
		Host.Run (65);
		Assert.True (H.F ("plevok(Clone)"));
	}

	[Fact]
	public void O7_ChestEnding () {
		H.Start (1);
		bob_unosit_sunduk s = Scenes.Go ("konec", null, 0, 0).AddComponent<bob_unosit_sunduk> ();
		s.sunduk = Scenes.Go ("sunduk", null, 2, 0).transform;
		s.pan1 = Scenes.Ui ("pan1", null);
		s.pan2 = Scenes.Ui ("pan2", null);
		Host.Run (2);
		Assert.Null (H.F ("pan1"));
		Assert.Null (H.F ("pan2"));
		Assert.True (H.Bob.GetComponent<Animator> ().GetBool ("nesetYascik"));
		Host.Run (90);
		Assert.Equal ("ruka", s.sunduk.parent.name);
		Assert.False (H.Bob.GetComponent<GoGoBob> ().enabled);
		Assert.True (H.BobPos.x > 0.5f);
	}

	[Fact]
	public void O8_FpsCounter () {
		H.Start (1);
		Host.Run (130);
		Assert.InRange (int.Parse (H.Txt ("fps")), 59, 60);
	}
}
