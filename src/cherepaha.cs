/*
 * Patrolling enemy that walks along x at 2.8125 units/s. It turns around when a 1.5-unit raycast
 * along its facing hits a maskaa layer, and it is removed when it falls below y -9. Smert plays
 * the death and stops the patrol.
 */
using UnityEngine;

public class cherepaha : MonoBehaviour {

	float speed = 2.8125f;
	public bool right = true;
	float ojidanie = 0.5f;
	Rigidbody rigid;

	RaycastHit hit;
	float ulRot;
	float nauAngle;
	public LayerMask maskaa;

	void Start () {
		// The first turn is blocked for 1.34 s after Start.
		ojidanie = 1.34f;
		rigid = transform.GetComponent<Rigidbody> ();
		if (!right) {
			ulRot = 180f;
			nauAngle = ulRot;
			transform.eulerAngles = new Vector3 (transform.eulerAngles.x, ulRot, transform.eulerAngles.z);
		}
	}
		
	void Update(){
		if (transform.position.y < -9) {
			Destroy (gameObject);
		}
		
		if (right) {
			rigid.position = new Vector3 (rigid.position.x + speed*Time.deltaTime, rigid.position.y, rigid.position.z);
		} else {
			rigid.position = new Vector3 (rigid.position.x - speed*Time.deltaTime, rigid.position.y, rigid.position.z);
		}
		ojidanie -= Time.deltaTime;
		nauAngle = Mathf.Lerp (nauAngle, ulRot, 3f * Time.deltaTime);
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, nauAngle, transform.eulerAngles.z);
		// transform.right follows the eased yaw, so the ray points partway round during a turn.
		// The 1 s ojidanie set here stops it flipping back while it is still near the wall.
		if (Physics.Raycast (transform.position, transform.right, out hit, 1.5f, maskaa) && ojidanie < 0f) {
			right = !right;
			ojidanie = 1f;
			if (right) {
				ulRot = 0f;
			} else {
				ulRot = 180f;
			}
		}
	}

	public void Smert(){
		Destroy (gameObject, 2f);
		// Removes two parts of the model, frees all rotation and position locks, clears velocity
		// and flips the body about x with a 50 velocity-change torque. The object goes 2 s later.
		Destroy (transform.GetChild (0).GetChild (0).gameObject);
		Destroy (transform.GetChild (0).GetChild (1).gameObject);
		transform.GetChild (0).GetComponent<Animator> ().SetTrigger ("enter");
		rigid.constraints = RigidbodyConstraints.None;
		rigid.velocity = Vector3.zero;
		rigid.AddTorque (50f, 0, 0,ForceMode.VelocityChange);
		// Disabling the component stops Update, so the dead body no longer walks.
		enabled = false;
	}
}
