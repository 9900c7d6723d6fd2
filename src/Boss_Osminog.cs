using UnityEngine;

/// <summary>
/// Octopus boss: each stomp takes a life, with 1.5 s of invulnerability after a hit; removed with
/// none left.
/// </summary>
public class Boss_Osminog : MonoBehaviour {

	public int jizni = 3;
	float posleMinusjizni;

	void Update () {
		posleMinusjizni -= Time.deltaTime;
	}

	public void MinusJizn(){
		if (posleMinusjizni < 0f) {
			jizni--;
			posleMinusjizni = 1.5f;
			if (jizni < 1) {
				Destroy (gameObject);
			}
		}
	}
}
