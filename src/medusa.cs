using UnityEngine;

public class medusa : MonoBehaviour {

	// медуза падает (Rigidbody отпускает перс) и удаляется через 3 секунды
	public void Smert(){
		Destroy (gameObject, 3f);
	}
}
