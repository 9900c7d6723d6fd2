/*
 * Star boss that chases the player along x, is stunned when its trigger meets a riba_zubi object,
 * and loses health through MinusJizn or MinusJiznZv. padenie drives its state: below zero it
 * chases, a positive value counts down a stun, and death sets 20. While stunned, the boss trigger
 * is tagged boss_zvezda; raz restores riba_zubi when chasing resumes. Below three lives the boss
 * enters stage 2, where every turn grants one second at double move and animation speed.
 */
using UnityEngine;

public class boss_zvezda : MonoBehaviour {

	float speed = 3f;
	public bool right = true;
	/// <summary>
	/// Delay before turning toward a player who is behind: 1.34 s for the first turn, 2 s after
	/// each turn.
	/// </summary>
	float ojidanie = 0.5f;
	float padenie = -1f;
	int jizni = 5;
	Animator anima;
	Material mat;
	float matpos;
	Rigidbody rigid;

	RaycastHit hit;
	float ulRot;
	float nauAngle;
	public LayerMask maskaa;
	Transform bob;
	bool nashel;
	public BoxCollider collBosstrig;
	bool raz;
	/// <summary>
	/// Time left in a stage 2 speed burst; zero or below means normal speed.
	/// </summary>
	float ojidanie1sec = -1f;
	float posleMinusjizni;

	public RectTransform smalaJiznei;
	float uskorenie = 1f;
	int stadiya;
	public Transform stolb_otkr;

	void Start () {
		anima = transform.GetChild (0).GetComponent<Animator> ();
		// The scrolled material is the second material on the first grandchild's renderer.
		mat = transform.GetChild (0).GetChild (0).GetComponent<Renderer> ().materials [1];
		rigid = transform.GetComponent<Rigidbody> ();
		ojidanie = 1.34f;
		if (!right) {
			ulRot = 180f;
			nauAngle = ulRot;
			transform.eulerAngles = new Vector3 (transform.eulerAngles.x, ulRot, transform.eulerAngles.z);
		}
	}

	void Update(){
		if (ojidanie1sec > 0f) {
			uskorenie = 2f;
			ojidanie1sec -= Time.deltaTime;
			anima.speed = 2f;
		} else {
			uskorenie = 1f;
			anima.speed = 1f;
		}

		posleMinusjizni -= Time.deltaTime;
			// The texture offset grows without bound at 0.3 per second.
			matpos += 0.3f * Time.deltaTime;
			mat.SetTextureOffset("_MainTex", new Vector2(matpos, 0f));
		if (!nashel) {
			// The player clone is looked up on the first Update rather than in Start.
			bob = GameObject.Find ("AngryBob(Clone)").transform;
			nashel = true;
		}
		if (padenie < 0f) {
			Pogonya ();
			if (raz) {
				collBosstrig.transform.tag = "riba_zubi";
				raz = false;
			}
		} else {
			// Only a death sets padenie above 10, so only a dying boss sinks at 1 unit/s while the
			// pillar stolb_otkr drops at 2. From 20 that would last 10 s, but Destroy removes the
			// boss after 5.
			if (padenie > 10f) {
				transform.Translate (0f, -1f*Time.deltaTime, 0f);
				stolb_otkr.Translate (0f, -2f*Time.deltaTime, 0f);
			}
			padenie -= Time.deltaTime;
		}
	}

	void Pogonya(){

		// ojidanie counts down only while the player is on the far side, and it is not reset when
		// the player crosses back, so a later turn can come sooner than 2 s.
		if (bob.position.x > transform.position.x && !right) {
			ojidanie -= Time.deltaTime;
			if (ojidanie < 0f) {
				ojidanie = 2f;
				right = true;
				ulRot = 0f;
				if (stadiya == 2) {
					ojidanie1sec = 1f;
				}
			}
		} else if (bob.position.x < transform.position.x && right) {
			ojidanie -= Time.deltaTime;
			if (ojidanie < 0f) {
				ojidanie = 2f;
				right = false;
				ulRot = 180f;
				if (stadiya == 2) {
					ojidanie1sec = 1f;
				}
			}
		}

		if (right) {
			// The boss moves by writing rigid.position directly: 3 units/s normally, 6 during a
			// burst.
			rigid.position = new Vector3 (rigid.position.x + speed*uskorenie*Time.deltaTime, rigid.position.y, rigid.position.z);
		} else {
			rigid.position = new Vector3 (rigid.position.x - speed*uskorenie*Time.deltaTime, rigid.position.y, rigid.position.z);
		}
		// Each frame the yaw closes 3*deltaTime of the remaining gap to 0 or 180, so the boss
		// turns visibly while it already moves the new way.
		nauAngle = Mathf.Lerp (nauAngle, ulRot, 3f * Time.deltaTime);
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, nauAngle, transform.eulerAngles.z);
	}
		

	void OnTriggerEnter(Collider other) {
		// A hit is ignored while the boss is already stunned or dying.
		if (other.tag == "riba_zubi" && padenie < 0f) {
			anima.SetTrigger ("padenie");
			padenie = 3f;
			raz = true;
			collBosstrig.transform.tag = "boss_zvezda";
		}
	}
	public void MinusJizn(){
		// After each hit, further MinusJizn calls are ignored for 1.5 s.
		if (posleMinusjizni < 0f) {
			jizni--;
			posleMinusjizni = 1.5f;
			// The health bar slides left 80 units per lost life, e.g. at 3 lives x = -(5-3)*80 =
			// -160.
			smalaJiznei.localPosition = new Vector3 (-(5-jizni) * 80, 0f, 0f);
			if (jizni < 1) {
				padenie = 20f;
				collBosstrig.transform.tag = "Untagged";
				Destroy (gameObject, 5f);
				anima.SetBool("block", true);
				rigid.isKinematic = true;
			} else if (jizni < 3 && stadiya != 2) {
				stadiya = 2;
			}
		}
	}
	/// <summary>
	/// Same as MinusJizn except that it has no 1.5 s guard and also fires the padenie animation
	/// trigger on death.
	/// </summary>
	public void MinusJiznZv(){
		jizni--;
		smalaJiznei.localPosition = new Vector3 (-(5-jizni) * 80, 0f, 0f);
		if (jizni < 1) {
			padenie = 20f;
			collBosstrig.transform.tag = "Untagged";
			Destroy (gameObject, 5f);
			anima.SetTrigger ("padenie");
			anima.SetBool("block", true);
			rigid.isKinematic = true;
		} else if (jizni < 3 && stadiya != 2) {
			stadiya = 2;
		}
	}
}
