using UnityEngine;

public class korobka : MonoBehaviour {

	// ящик разбит ударом снизу
	void OnEnable () {
		Destroy (gameObject);
	}
}
