/*
 * Conveyor chain. It scrolls the chain texture and spawns a plastina every 5 s, the first once
 * timeTospawn runs out. With vniz it spawns 7.5 units above with speed -2, otherwise 7.5 units
 * below with speed 2. Each plate is destroyed 10 s after it spawns.
 */
using UnityEngine;

public class chainGo : MonoBehaviour {

	public Transform chain; 
	float chain_go;
	/// <summary>
	/// Its sign follows vniz and sets the direction of the texture scroll.
	/// </summary>
	float chainSpeed = 1f;

	public bool vniz = true;

	public Transform plastina;
	public float timeTospawn = 1f;

	void Start () {
		if (vniz) {
			chainSpeed = 1f;
		} else {
			chainSpeed = -1f;
		}
	}
	
	void Update () {
		timeTospawn -= Time.deltaTime;
		if (timeTospawn < 0f) {
			timeTospawn = 5f;
			if (vniz) {
				Transform newPlast = Instantiate (plastina, new Vector3 (transform.position.x, transform.position.y + 7.5f, transform.position.z), Quaternion.identity);
				Destroy (newPlast.gameObject, 10f);
				newPlast.GetComponent<plastina_verh_vniz> ().speed = -2f;
			} else {
				Transform newPlast = Instantiate (plastina, new Vector3 (transform.position.x, transform.position.y - 7.5f, transform.position.z), Quaternion.identity);
				Destroy (newPlast.gameObject, 10f);
				newPlast.GetComponent<plastina_verh_vniz> ().speed = 2f;
			}
		}
			
		// The offset changes by 1 per second, up with vniz and down without.
		chain_go += chainSpeed * Time.deltaTime;
		chain.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(chain_go,0f));
	}
}
