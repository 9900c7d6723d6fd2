using UnityEngine;

public class riba1 : MonoBehaviour {

	/// <summary>
	/// Frees the constraints so the torque added by the player spins the fish; removed after 2 s.
	/// </summary>
	public void Smert(){
		Destroy (gameObject, 2f);
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
	}
}
