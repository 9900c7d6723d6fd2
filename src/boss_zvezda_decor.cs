/*
 * Decorative copy of the star boss. It runs along its local x at 6 units/s with 1.5x animation
 * speed and a scrolling material, removes itself once below y -9, and forwards MinusJiznZv hits to
 * the boss_zvezda on zvezda_Natural.
 */
using UnityEngine;

public class boss_zvezda_decor : MonoBehaviour {

	Animator anima;
	Material mat;
	float matpos;
	public Transform zvezda_Natural;

	void Start () {
		anima = transform.GetChild (0).GetComponent<Animator> ();
		mat = transform.GetChild (0).GetChild (0).GetComponent<Renderer> ().materials [1];
		anima.speed = 1.5f;
	}
		
	void Update(){
		if (transform.position.y < -9f) {
			anima.speed = 1f;
			// Below -9 a delayed Destroy is requested on every frame until the object is gone.
			Destroy (gameObject, 0.1f);
		}
		matpos += 0.3f * Time.deltaTime;
		mat.SetTextureOffset("_MainTex", new Vector2(matpos, 0f));
		transform.Translate (6f * Time.deltaTime, 0f, 0f);
	}

	public void MinusJiznZv(){
		zvezda_Natural.GetComponent<boss_zvezda> ().MinusJiznZv ();
	}

}
