/*
 * Plays each job through the scenes and checks what a player would see. H resets state and loads a
 * scene, then Host input, clicks and a set number of steps drive the game. The asserts read names,
 * transforms, sprites, PlayerPrefs and Host's log. Many expected numbers are positions or times
 * after an exact step count, so changing a speed or timer in the game moves them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of ../shared/JOBS.md, played in the example's scenes.
public class Jobs {

	/// <summary>
	/// In these tests child i of Jizni is full exactly when HP is above i: HP 2 gives full at 1 and
	/// null at 2, and HP 1 gives null at 1.
	/// </summary>
	static Image Serdce (int i) { return H.F ("Jizni").transform.GetChild (i).GetComponent<Image> (); }

	/// <summary>
	/// The checkpoint and the explosion flag are set after H.Reset, which would zero them.
	/// Restarting from pause must not play vzrivRiverse again, so its count stays at 1.
	/// </summary>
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
		// Across these tests B's alpha follows zvezdi: 0 gives 0.2274, 1 gives 0.6274, 2 gives
		// 0.7274 and 3 gives 0.8274.
		Assert.Equal (0.7274f, H.F ("B").GetComponent<Image> ().color.a, 3);
		Transform model = H.Bob.transform.Find ("model");
		Assert.True (model.Find ("shlapa").gameObject.activeSelf);
		Assert.True (model.Find ("maska").gameObject.activeSelf);
		Assert.True (model.Find ("jetpack").gameObject.activeSelf);
		Assert.False (model.Find ("rubashka").gameObject.activeSelf);
		Assert.Equal ("skin1", model.Find ("telo").GetComponent<SkinnedMeshRenderer> ().material.name);
		Assert.True (H.Heard ("sound: vzrivRiverse"));
		Assert.True (H.Bob.transform.Find ("vzriv2").gameObject.activeSelf);
		H.Click ("pauza");
		H.Click ("zanovo3");
		Host.Run (3);
		Assert.Equal (1, H.Count ("sound: vzrivRiverse"));
		Assert.False (H.Bob.transform.Find ("vzriv2").gameObject.activeSelf);
	}

	/// <summary>
	/// 30 steps at full right axis cover 2.5 units, with the camera held 3 ahead. At x -9 a left
	/// push gains at most 0.45. With isEditor false, touch points at x 691 and x 109 walk right and
	/// left.
	/// </summary>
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

	/// <summary>
	/// Being back at y 0 after 70 steps shows the jump lands; the touch half uses the A button
	/// instead of the mouse.
	/// </summary>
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

	/// <summary>
	/// One star in touch mode: B spends it, and with none left a second press makes no projectile.
	/// The single hit moves smala by -80, as each hit does in O2_StarBoss.
	/// </summary>
	[Fact]
	public void L4_Shoot () {
		H.Start (2, false, ("zvezdi", 1));
		H.Put (164f, 0f, 2);
		H.Click ("B");
		Host.Run (1);
		Assert.Equal (0, H.P ("zvezdi"));
		Assert.Equal (0.2274f, H.F ("B").GetComponent<Image> ().color.a, 3);
		Assert.True (H.F ("snarad_zvezda(Clone)"));
		H.Click ("B");
		// Counts in Host.Objects, because F would return only the first clone with that name.
		Assert.Single (Host.Objects (), g => g.name == "snarad_zvezda(Clone)");
		Host.Run (40);
		Assert.Equal (-80f, H.F ("smala").transform.localPosition.x, 1);
		Assert.Null (H.F ("snarad_zvezda(Clone)"));
	}

	/// <summary>
	/// Starting at HP 1, walking right for 100 steps brings the coin text to 2 and adds a star and
	/// a heart, which is why heart 1 turns full.
	/// </summary>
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

	/// <summary>
	/// cherepaha is turned off so the snail stays where Bob is dropped. The stomp bounces Bob
	/// upward faster than 5, and the snail is destroyed within 150 steps.
	/// </summary>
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

	/// <summary>
	/// Falling at x 22 costs one of two lives, enables perezapuskUrovna and logs a fall sound and
	/// an interstitial. After 130 more steps Bob is back at x 0 with his coins kept.
	/// </summary>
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

	/// <summary>
	/// nomerPoint reaches 1 at x 162, before nachalo appears at 164; at 225 viigrash replaces
	/// interface.
	/// </summary>
	[Fact]
	public void L8_Checkpoints () {
		H.Start (2);
		H.Put (162f, 0f, 3);
		Assert.Equal (1, save_optimisations.nomerPoint);
		Assert.Null (H.F ("nachalo"));
		H.Put (164f, 0f, 3);
		Assert.True (H.F ("nachalo"));
		H.Put (225f, 0f, 3);
		Assert.True (H.F ("viigrash"));
		Assert.Null (H.F ("interface"));
		Assert.Equal ("0", H.Txt ("Vig1"));
	}

	/// <summary>
	/// Riding the platform parents Bob to kit and carries him 1 unit in 30 steps; 150 steps later
	/// the platform's x is falling. At x 46 his parent is collkit, and at 47 he has none.
	/// </summary>
	[Fact]
	public void L9_Platforms () {
		H.Start (2);
		plastina_pravo_levo1 pl = H.F ("plastina").GetComponent<plastina_pravo_levo1> ();
		Transform p = pl.transform;
		H.Put (34f, 0.5f, 30);
		Assert.True (pl.mojno);
		Assert.Equal ("kit", H.Bob.transform.parent.name);
		float x = H.BobPos.x;
		Host.Run (30);
		Assert.Equal (x + 1f, H.BobPos.x, 1);
		Host.Run (150);
		x = p.position.x;
		Host.Run (10);
		Assert.True (p.position.x < x);
		H.Put (44f, 0f, 3);
		H.Put (46f, 0f, 3);
		Assert.Equal ("collkit", H.Bob.transform.parent.name);
		H.Put (47f, 0f, 3);
		Assert.Null (H.Bob.transform.parent);
	}

	/// <summary>
	/// A jump under kamen at x 10 knocks it up, and afterwards its kamenuka is off.
	/// </summary>
	[Fact]
	public void L10_BlocksFromBelow () {
		H.Start (2);
		GameObject k = H.F ("kamen");
		kamenuka ka = k.GetComponent<kamenuka> ();
		H.Put (10f, 0f, 2);
		Host.MouseClick (0);
		// Keeps the highest y over 30 steps, because the stone passes 3.3 and then settles back to
		// 3.2.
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
		Assert.Null (H.F ("riba"));

		GameObject u = H.F ("ulitka");
		// Waits up to 200 steps for the moving snail to stand within 0.3 of x 17, under korobka,
		// so the box hit also stops its cherepaha.
		for (int i = 0; i < 200 && System.Math.Abs (u.transform.position.x - 17f) > 0.3f; i++) {
			Host.Run (1);
		}
		H.Put (17f, 0f, 2);
		Host.MouseClick (0);
		Host.Run (20);
		Assert.Null (H.F ("korobka"));
		Assert.False (u.GetComponent<cherepaha> ().enabled);
		Assert.True (H.Heard ("sound: boxHit"));
	}

	/// <summary>
	/// After 60 steps with Bob at x 28 the stone is below y -1, and 200 steps later it is gone.
	/// </summary>
	[Fact]
	public void L11_CrumblingStone () {
		H.Start (2);
		GameObject s = H.F ("razlom");
		kamenuka_razlom r = s.GetComponent<kamenuka_razlom> ();
		H.Put (25f, 0.1f, 10);
		Assert.True (r.enabled);
		H.Put (28f, 0f, 60);
		Assert.True (s.transform.position.y < -1f);
		Host.Run (200);
		Assert.Null (H.F ("razlom"));
	}

	/// <summary>
	/// The saw starts at x 110 with child 0 at local z -45.7; O3_Saws checks the same saw 60 steps
	/// on.
	/// </summary>
	[Fact]
	public void L12_SawStart () {
		H.Start (2);
		circularka3 c3 = H.F ("cirkularkaFull").GetComponent<circularka3> ();
		Transform c = c3.transform;
		H.Put (110f, 0f, 3);
		Assert.True (c3.enabled);
		Assert.Equal (-45.7f, c.GetChild (0).localPosition.z, 1);
		Assert.Equal (107f, c.GetChild (0).position.x, 1);
		Assert.Null (H.F ("disk2"));
	}

	/// <summary>
	/// With timeScale at 0 and GoGoBob disabled, Bob stays at x 0 under right input until prodoljit
	/// is clicked.
	/// </summary>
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

	/// <summary>
	/// A restart from pause resets nomerPoint to 0 and timeScale to 1. Winning at x 55 then stores
	/// proideno 4 for build index 3 and returns to scene 0.
	/// </summary>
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

	/// <summary>
	/// Starting with 25 coins, one life and one star leave 5, so the pair costs 20. The second star
	/// buy, at the cap of 3, spends nothing.
	/// </summary>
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

	/// <summary>
	/// With no HP stored, the shop still shows HP 3; with one star, only zvezda0 is full.
	/// </summary>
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

	/// <summary>
	/// Choosing vesh1 only previews shlapa, so head stays 0. kupit then takes 30 of the 100 coins
	/// and sets head to 1. At 70 coins vesh5 cannot be bought, and vesh0 removes both previews.
	/// </summary>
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
		// Passes only when the cena child of vesh1 is inactive.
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

	/// <summary>
	/// 20 coins buy exactly one life and one star; the next life buy, with 0 coins left, leaves HP
	/// at 2.
	/// </summary>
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

	/// <summary>
	/// proideno_old is set after H.Reset, which sets it to 100. With proideno 3 against 1, the map
	/// reaches uroven3 and takes 57 steps to bring the camera to x 3. A drag of 100 pixels to the
	/// left puts the camera at 5.4 to 5.5, and that x is kept over later menu loads.
	/// </summary>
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

	/// <summary>
	/// Loading with rated at 16 shows panelRate and resets rated to 1. market sets it to -80, and
	/// the count must climb back up from there.
	/// </summary>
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

	/// <summary>
	/// zvukOn is -1 for off and 1 for on. A third click leaves sound off, and scenes 0 and 2 then
	/// load with the camera's source off. zvuk2 switches all seven shar sources together.
	/// </summary>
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
		H.Load (2);
		Assert.False (H.F ("Main Camera").GetComponent<AudioSource> ().enabled);

		Zvuk_On_Off2 z2 = H.F ("zvuk2").GetComponent<Zvuk_On_Off2> ();
		Transform[] shari = { z2.shar1, z2.shar2, z2.shar3, z2.shar4, z2.shar11, z2.shar22, z2.shar33 };
		Assert.True (H.F ("vikl"));
		Assert.All (shari, t => Assert.False (t.GetComponent<AudioSource> ().enabled));
		H.Click ("zvuk2");
		Assert.Equal (1, H.P ("zvukOn"));
		Assert.All (shari, t => Assert.True (t.GetComponent<AudioSource> ().enabled));
		H.Click ("zvuk2");
		Assert.Equal (-1, H.P ("zvukOn"));
		Assert.All (shari, t => Assert.False (t.GetComponent<AudioSource> ().enabled));
	}

	/// <summary>
	/// After 57 steps ulitka2 stands at x 57 - 2.8125. Moved to x 178, y 2, it is destroyed within
	/// 60 steps.
	/// </summary>
	[Fact]
	public void O1_WalkingEnemy () {
		H.Start (2);
		Transform u = H.F ("ulitka2").transform;
		Host.Run (57);
		Assert.Equal (57f - 2.8125f, u.position.x, 1);
		Host.Run (120);
		Assert.True (u.position.x > 55f);
		Assert.InRange (u.eulerAngles.y, 0f, 30f);
		u.GetComponent<Rigidbody> ().position = new Vector3 (178, 2, 0);
		Host.Run (60);
		Assert.Null (H.F ("ulitka2"));
	}

	/// <summary>
	/// Every hit moves smala by -80: one stomp gives -80, and two more shots give -240.
	/// </summary>
	[Fact]
	public void O2_StarBoss () {
		H.Start (2);
		H.Put (190f, 0f, 2);
		boss_zvezda boss = H.F ("boss").GetComponent<boss_zvezda> ();
		Transform b = boss.transform, smala = H.F ("smala").transform, stolb = H.F ("stolb").transform;
		Host.Run (30);
		float x = b.position.x;
		Host.Run (30);
		Assert.Equal (x - 1.5f, b.position.x, 1);
		Host.Run (60);
		Assert.Equal ("boss_zvezda", boss.collBosstrig.tag);
		x = b.position.x;
		Host.Run (30);
		Assert.Equal (x, b.position.x, 2);
		H.Put (x, 1.6f, 3);
		Assert.Equal (-80f, smala.localPosition.x, 1);
		H.Put (190f, 0f, 2);
		Host.MouseClick (1);
		Host.Run (40);
		Host.MouseClick (1);
		Host.Run (40);
		Assert.Equal (-240f, smala.localPosition.x, 1);
		H.Put (186f, 2f, 250);
		Assert.Equal ("riba_zubi", boss.collBosstrig.tag);
		Assert.Equal (187.75f, b.position.x, 1);
		H.Put (206f, 10f);
		// Waits up to 300 steps for right to be set; after that the boss gains about 3 in x per 30
		// steps.
		for (int i = 0; i < 300 && !boss.right; i++) {
			Host.Run (1);
		}
		x = b.position.x;
		Host.Run (30);
		Assert.InRange (b.position.x - x, 2.8f, 3.2f);
		H.Put (189f, 0f, 1);
		// The last two shots are one step apart; 310 steps later the boss is gone and stolb is at
		// y -5.
		Host.MouseClick (1);
		Host.Run (1);
		Host.MouseClick (1);
		Host.Run (40);
		Assert.Equal ("Untagged", boss.collBosstrig.tag);
		Host.Run (310);
		Assert.Equal (-5f, stolb.position.y, 1);
		Assert.Null (H.F ("boss"));
	}

	/// <summary>
	/// pila2's child is at local z 0 at step 60 and at 1.25 at step 177, while pila1 hangs with its
	/// up axis pointing down.
	/// </summary>
	[Fact]
	public void O3_Saws () {
		H.Start (2);
		Transform c1 = H.F ("pila1").transform;
		Transform p2 = H.F ("pila2").transform.GetChild (0);
		Host.Run (60);
		Assert.Equal (0f, p2.localPosition.z, 2);
		Assert.True ((c1.rotation * Vector3.up).y < 0f);
		Host.Run (117);
		Assert.Equal (1.25f, p2.localPosition.z, 1);
		Host.Run (240);
		Assert.True (p2.localPosition.z < 2f);

		Transform c = H.F ("cirkularkaFull").transform;
		H.Put (110f, 0f, 60);
		Assert.Equal (0f, c.GetChild (0).localPosition.y, 2);
		Assert.Equal (3.283f, c.GetChild (1).localPosition.y, 2);
		Host.Run (60);
		Assert.True (c.GetChild (0).position.x > 107.9f);
	}

	/// <summary>
	/// The plates are sorted by y: the lower one at -7.5 + 1, the upper one at 7.5 - 1. Bob set 0.2
	/// above the lower plate is 2.15 above its y after 60 steps, and after 600 more steps four
	/// plates exist.
	/// </summary>
	[Fact]
	public void O4_ChainLift () {
		H.Start (2);
		Host.Run (88);
		var plity = Host.Objects ().Where (g => g.name == "plita(Clone)").Select (g => g.transform.position).OrderBy (v => v.y).ToList ();
		Assert.Equal (2, plity.Count);
		Assert.Equal (125.5f, plity[0].x, 1);
		Assert.Equal (-7.5f + 1f, plity[0].y, 1);
		Assert.Equal (7.5f - 1f, plity[1].y, 1);
		Assert.True (H.F ("lift").transform.GetChild (0).GetComponent<MeshRenderer> ().material.GetTextureOffset ("_MainTex").x < -1f);
		H.Put (125.5f, plity[0].y + 0.2f, 60);
		Assert.Equal (plity[0].y + 2.15f, H.BobPos.y, 1);
		Host.Run (600);
		Assert.Equal (4, Host.Objects ().Count (g => g.name == "plita(Clone)"));
	}

	/// <summary>
	/// iskri first appears between steps 77 and 87. struya2 then stands at 4 + 7 * 1.3 = 13.1,
	/// compared to whole units, and is back at 4 within 240 steps.
	/// </summary>
	[Fact]
	public void O5_Geysers () {
		H.Start (2);
		Transform struya = H.F ("struya").transform, lava = H.F ("lava").transform, s2 = H.F ("struya2").transform;
		Host.Run (77);
		Assert.Null (H.F ("iskri"));
		Host.Run (10);
		Assert.True (H.F ("iskri"));
		Host.Run (50);
		Assert.True (H.F ("ogon"));
		Assert.True (lava.localPosition.y > 0.1f);
		Assert.True (struya.localPosition.y > 5f);
		Assert.Equal (4f + 7f * 1.3f, s2.localPosition.y, 0);
		Host.Run (240);
		Assert.Equal (4f, s2.localPosition.y, 2);
		Assert.True (H.F ("iskri2"));
		Host.Run (180);
		Assert.Equal (4f, struya.localPosition.y, 2);
		Assert.Null (H.F ("iskri"));
		Assert.Null (H.F ("ogon"));
	}

	/// <summary>
	/// The spit starts kinematic and stops being kinematic within 20 steps. It is gone 30 steps
	/// later, and a new one exists 65 steps after that.
	/// </summary>
	[Fact]
	public void O6_CaterpillarSpit () {
		H.Start (2);
		Host.Run (125);
		Transform p = H.F ("plevok(Clone)").transform;
		Assert.True (p.position.x < 79.2f);
		Assert.True (p.GetComponent<Rigidbody> ().isKinematic);
		Host.Run (20);
		Assert.False (p.GetComponent<Rigidbody> ().isKinematic);
		Host.Run (30);
		Assert.Null (H.F ("plevok(Clone)"));
		Host.Run (65);
		Assert.True (H.F ("plevok(Clone)"));
	}

	/// <summary>
	/// Touching the chest at x 215 hides the controls. Within 90 steps sunduk hangs from ruka and
	/// GoGoBob is off, while Bob still moves past x 216.
	/// </summary>
	[Fact]
	public void O7_ChestEnding () {
		H.Start (2);
		Transform sunduk = H.F ("sunduk").transform;
		H.Put (215f, 0f, 2);
		Assert.Null (H.F ("interface"));
		Assert.Null (H.F ("strelki"));
		Assert.True (H.Bob.GetComponent<Animator> ().GetBool ("nesetYascik"));
		Host.Run (90);
		Assert.Equal ("ruka", sunduk.parent.name);
		Assert.False (H.Bob.GetComponent<GoGoBob> ().enabled);
		Assert.True (H.BobPos.x > 216f);
	}

	/// <summary>
	/// After 130 steps the label reads 59 or 60.
	/// </summary>
	[Fact]
	public void O8_FpsCounter () {
		H.Start (1);
		Host.Run (130);
		Assert.InRange (int.Parse (H.Txt ("fps")), 59, 60);
	}
}
