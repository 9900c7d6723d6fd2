/*
 * Pins down the rules behind the jobs with the same H and Host setup. It mostly counts log lines
 * or reads PlayerPrefs before and after an action, so a broken limit or price shows up as a wrong
 * number.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules that the jobs rest on.
public class Rules {

	/// <summary>
	/// Three jump inputs in the air log jumpe only twice. After 90 steps on the ground, a new jump
	/// counts again, and touch clicks behave the same way.
	/// </summary>
	[Fact]
	public void DoubleJump_CountAndGroundReset () {
		H.Start (1);
		for (int i = 0; i < 3; i++) {
			Host.MouseClick (0);
			Host.Run (5);
		}
		Assert.Equal (2, H.Count ("sound: jumpe"));
		Host.Run (90);
		Host.MouseClick (0);
		Host.Run (1);
		Assert.Equal (3, H.Count ("sound: jumpe"));

		H.Start (1, false);
		H.Click ("A");
		H.Click ("A");
		Host.Run (1);
		H.Click ("A");
		Assert.Equal (2, H.Count ("sound: jumpe"));
		Host.Run (90);
		H.Click ("A");
		Assert.Equal (3, H.Count ("sound: jumpe"));
	}

	/// <summary>
	/// At 3 stars and 3 hearts, the pickups at x 6 and 8 vanish without raising either count, and
	/// neither shop takes any of the 20 coins.
	/// </summary>
	[Fact]
	public void Caps_StarsAndHearts () {
		H.Start (1, true, ("zvezdi", 3), ("HP", 3), ("coins", 20));
		H.Put (6f, 0f, 2);
		H.Put (8f, 0f, 2);
		Assert.Null (H.F ("zvezda"));
		Assert.Null (H.F ("burger"));
		Assert.Equal (3, H.P ("zvezdi"));
		Assert.Equal (3, H.P ("HP"));
		H.Click ("pauza");
		H.Click ("magazin3");
		H.Click ("kupitZvezdu");
		H.Click ("kupitJizn");
		Assert.Equal (20, H.P ("coins"));

		H.Start (0, false, ("zvezdi", 3), ("HP", 3), ("coins", 20));
		H.Click ("knopkaMagazin");
		H.Click ("kupitZvezdu");
		H.Click ("kupitJizn");
		Assert.Equal ("20", H.Txt ("monet2"));
	}

	/// <summary>
	/// Each row is item number, key and price. One coin short, kupit stays off, and a direct
	/// PokupkaVeshi call writes no key under the item's name. At the exact price the buy leaves 0
	/// coins and stores n in head for items 1 to 3, or 1 in face or body for items 5 and 7; the
	/// item then cannot be bought again.
	/// </summary>
	[Fact]
	public void Prices_AndBuyButton () {
		H.Start (0, false);
		H.Click ("knopkaMagazin");
		Button kupit = H.F ("kupit").GetComponent<Button> ();
		Menu_shop shop = H.F ("magazin_ui").GetComponent<Menu_shop> ();
		foreach (var (n, kluch, cena) in new[] { (1, "shlapa", 30), (2, "ochkiMal", 50), (3, "ochkiBol", 40), (5, "maska", 95), (7, "jetpack", 99) }) {
			PlayerPrefs.SetInt ("coins", cena - 1);
			H.Click ("vesh" + n);
			Assert.False (kupit.interactable);
			shop.PokupkaVeshi ();
			Assert.False (PlayerPrefs.HasKey (kluch));
			PlayerPrefs.SetInt ("coins", cena);
			H.Click ("vesh" + n);
			Assert.True (kupit.interactable);
			H.Click ("kupit");
			Assert.Equal (0, H.P ("coins"));
			Assert.Equal (n < 4 ? n : 1, H.P (n < 4 ? "head" : n == 5 ? "face" : "body"));
			Assert.False (H.F ("vesh" + n).transform.GetChild (2).gameObject.activeSelf);
			PlayerPrefs.SetInt ("coins", 200);
			H.Click ("vesh" + n);
			Assert.False (kupit.interactable);
		}
		Assert.Equal ("skin1", H.F ("telo").GetComponent<SkinnedMeshRenderer> ().material.name);
	}

	/// <summary>
	/// Each of the four tags costs one of two lives and enables perezapuskUrovna. At HP 0 the snail
	/// opens proigrish instead, leaves perezapuskUrovna off and keeps the coins.
	/// </summary>
	[Fact]
	public void Hazards_CostALife_LastOneOpensLoseMenu () {
		foreach (string tag in new[] { "riba_zubi", "medusa_shipi", "ribaSTrubi", "ul_shipi" }) {
			H.Start (1, true, ("HP", 2));
			Scenes.Box (Scenes.Go ("opasno", null, -3, 0.5f, 0, tag, 2), 1, 1, 1, true);
			H.Put (-3f, 0f, 2);
			Assert.Equal (1, H.P ("HP"));
			Assert.True (H.F ("vzriv"));
			Assert.True (H.Heard ("sound: vzrivHit"));
			Assert.True (H.F ("Main Camera").GetComponent<perezapuskUrovna> ().enabled);
		}
		H.Start (1, true, ("HP", 0), ("coins", 3));
		Transform u = H.F ("ulitka").transform;
		H.Put (u.position.x - 1f, 0f, 2);
		Assert.Null (H.Bob);
		Assert.True (H.F ("proigrish"));
		Assert.Null (H.F ("interface"));
		Assert.False (H.F ("Main Camera").GetComponent<perezapuskUrovna> ().enabled);
		Assert.Equal (3, H.P ("coins"));
		Host.Run (150);
		Assert.True (H.F ("proigrish"));
		H.Click ("zanovo2");
		Host.Run (3);
		Assert.True (H.F ("vzriv2"));
		Assert.True (H.Heard ("sound: vzrivRiverse"));
	}

	/// <summary>
	/// riba, medusa and gusenica each change after one stomp and are destroyed within 250 steps.
	/// osminog has jizni 2 after two stomps, survives a third and is gone after a fourth.
	/// </summary>
	[Fact]
	public void Stomps_OnEachEnemy () {
		H.Start (2);
		riba1 riba = H.F ("riba").GetComponent<riba1> ();
		medusa med = H.F ("medusa").GetComponent<medusa> ();
		gusenica_scr gus = H.F ("gusenica").GetComponent<gusenica_scr> ();
		Boss_Osminog osm = H.F ("osminog").GetComponent<Boss_Osminog> ();
		H.Put (10f, 3.75f, 3);
		Assert.Equal (RigidbodyConstraints.None, riba.GetComponent<Rigidbody> ().constraints);
		Assert.True (H.BobBody.velocity.y > 5f);
		H.Put (68f, 1.6f, 3);
		Assert.False (med.GetComponent<Rigidbody> ().isKinematic);
		H.Put (80f, 0.9f, 3);
		Assert.False (gus.enabled);
		Assert.False (gus.GetComponent<Animator> ().enabled);
		Assert.False (gus.GetComponent<Rigidbody> ().isKinematic);
		H.Put (90f, 1.6f, 3);
		H.Put (90f, 1.6f, 3);
		Assert.Equal (2, osm.jizni);
		H.Put (95f, 0f, 250);
		Assert.False (riba);
		Assert.False (med);
		Assert.False (gus);
		H.Put (90f, 1.6f, 3);
		H.Put (95f, 0f, 100);
		Assert.True (osm);
		H.Put (90f, 1.6f, 3);
		Assert.False (osm);
	}

	/// <summary>
	/// No zvezdi value is passed to H.Start, yet in editor mode a right click fires. After a left
	/// walk the shot heads toward lower x and is gone within 130 steps.
	/// </summary>
	[Fact]
	public void Shots_FollowFacing_EditorShotsAreFree () {
		H.Start (1);
		Host.SetAxis ("Horizontal", -1);
		Host.Run (20);
		Host.SetAxis ("Horizontal", 0);
		Host.MouseClick (1);
		Host.Run (1);
		Transform s = H.F ("snarad_zvezda(Clone)").transform;
		float x = s.position.x;
		Host.Run (10);
		Assert.True (s.position.x < x - 1f);
		Host.Run (120);
		Assert.Null (H.F ("snarad_zvezda(Clone)"));
	}

	/// <summary>
	/// From x 164, decor moves 3 in x per 30 steps and is gone 150 steps later, while riba3 rises
	/// above 2.2 with z below 0.
	/// </summary>
	[Fact]
	public void BossDecor_And_BossStones () {
		H.Start (2);
		H.Put (164f, 0f, 2);
		Transform d = H.F ("decor").transform, riba = H.F ("riba3").transform;
		float x = d.position.x;
		Host.Run (30);
		Assert.Equal (x + 3f, d.position.x, 1);
		Assert.True (riba.position.y > 2.2f);
		Assert.True (riba.position.z < 0f);
		Host.Run (150);
		Assert.Null (H.F ("decor"));
	}

	/// <summary>
	/// Each load adds 1 to rated. Closing sets -30 and later sets 7, so after a close, 46 loads
	/// bring the count back to 16.
	/// </summary>
	[Fact]
	public void RatePrompt_Counts () {
		H.Start (0, false);
		Assert.Equal (1, H.P ("rated"));
		PlayerPrefs.SetInt ("rated", 15);
		H.Load (0);
		Assert.Null (H.F ("panelRate"));
		Assert.Equal (16, H.P ("rated"));
		H.Load (0);
		H.Click ("zakrit_ocenku");
		Assert.Equal (-30, H.P ("rated"));
		H.Load (0);
		Assert.Equal (-29, H.P ("rated"));
		PlayerPrefs.SetInt ("rated", 16);
		H.Load (0);
		H.Click ("pozje");
		Assert.Equal (7, H.P ("rated"));
		Assert.Null (H.F ("panelRate"));
	}

	/// <summary>
	/// With proideno 18 and proideno_old 17, all 17 markers show and the camera stays put.
	/// Finishing scene 3 with proideno 10 leaves it at 10.
	/// </summary>
	[Fact]
	public void Map_FullProgress_AndProgressNeverLowers () {
		H.Reset (false, ("proideno", 18));
		Menu2.proideno_old = 17;
		H.Load (0);
		for (int i = 1; i <= 17; i++) {
			Assert.True (H.F ("uroven" + i));
		}
		Assert.Equal (0f, H.F ("panel16").transform.localPosition.y);
		Transform cam = H.F ("Main Camera").transform;
		float x = cam.position.x;
		Host.Run (30);
		Assert.Equal (x, cam.position.x);
		Assert.Equal (1f, H.F ("uroven17").transform.GetChild (0).localScale.x);

		H.Start (3, true, ("proideno", 10));
		H.Put (55f, 0f, 3);
		H.Click ("dalshe");
		Assert.Equal (10, H.P ("proideno"));
	}
}
