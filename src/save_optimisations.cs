using UnityEngine;

/// <summary>
/// Start of the level: spawns the player at the saved checkpoint (its child named after nomerPoint)
/// or at its own place for 0.
/// </summary>
public class save_optimisations : MonoBehaviour {

	// static, чтобы номер чекпоинта пережил перезапуск уровня
	public static int nomerPoint = 0;
	public Transform pers;		// префаб перса

	void Start () {
		Vector3 pos = transform.position;
		if (nomerPoint != 0) {
			pos = transform.Find (nomerPoint.ToString ()).position;
		}
		Instantiate (pers, pos, Quaternion.identity);
	}

	public void Optimisacia(int nomer){
		nomerPoint = nomer;		// сохранение чекпоинта
	}
}
