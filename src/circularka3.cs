/*
 * Moves two plates, the first two children, along each one's local -z at speed. Before that, a 1 s
 * settling phase eases them toward local y 0 and 3.283. Children 2 to 5 are hidden at Start.
 * nomspawna picks the starting z. Update turns itself off once the first plate's world x passes
 * 315.
 */
using UnityEngine;

public class circularka3 : MonoBehaviour {

	Transform plastina;
	Transform plastina2;
	public float speed = 1f;
	float doNachala = 1f;
	/// <summary>
	/// nomspawna is the name of the start_pili trigger that the player touched; it picks the
	/// starting z offset, and any other value keeps the scene placement.
	/// </summary>
	public string nomspawna = "1";

    bool verh = true;		

	void Start () {
		plastina = transform.GetChild (0);
		plastina2 = transform.GetChild (1);
		transform.GetChild (2).gameObject.SetActive (false);
		transform.GetChild (3).gameObject.SetActive (false);
		transform.GetChild (4).gameObject.SetActive (false);
		transform.GetChild (5).gameObject.SetActive (false);
		if (nomspawna == "2") {
			// Both plates share the same start z, so they move as a pair from -45.7, -70 or
			// -101.4.
			plastina.localPosition = new Vector3 (plastina.localPosition.x, plastina.localPosition.y, -45.7f);
			plastina2.localPosition = new Vector3 (plastina2.localPosition.x, plastina2.localPosition.y, -45.7f);
		} else if (nomspawna == "3") {
			plastina.localPosition = new Vector3 (plastina.localPosition.x, plastina.localPosition.y, -70f);
			plastina2.localPosition = new Vector3 (plastina2.localPosition.x, plastina2.localPosition.y, -70f);
		} else if (nomspawna == "4") {
			plastina.localPosition = new Vector3 (plastina.localPosition.x, plastina.localPosition.y, -101.4f);
			plastina2.localPosition = new Vector3 (plastina2.localPosition.x, plastina2.localPosition.y, -101.4f);
		}
	}
		
	void Update () {
		// The stop test reads world x, while motion is along each plate's own -z axis.
		if (plastina.position.x > 315f) {
			enabled = false;
		}
        if (doNachala < 0f)
        {
			// With the default speed of 1 each plate moves 1 unit per second.
			plastina.Translate(0, 0, -speed * Time.deltaTime);
			plastina2.Translate(0, 0, -speed * Time.deltaTime);
        }
        else
        {
			// MoveTowards at 2 units/s changes only y. Over the 1 s phase a plate moves at most 2
			// units, so one placed farther from its target does not reach it.
			plastina.localPosition = Vector3.MoveTowards (plastina.localPosition, new Vector3 (plastina.localPosition.x, 0, plastina.localPosition.z), 2f * Time.deltaTime);
			plastina2.localPosition = Vector3.MoveTowards (plastina2.localPosition, new Vector3 (plastina2.localPosition.x, 3.283f, plastina2.localPosition.z), 2f * Time.deltaTime);
			doNachala -= Time.deltaTime;
        }
	}
}
