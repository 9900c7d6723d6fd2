/*
 * After waiting doNachala seconds, moves the first child back and forth along local z between
 * -razbros and razbros at speed.
 */
using UnityEngine;

public class circularka2 : MonoBehaviour {

	public float doNachala;

	Transform plastina;
    public float speed = 1.25f;
    public float razbros = 2f;
    bool verh = true;
    float ojidanie = 0.5f;

	void Start () {
		plastina = transform.GetChild (0);
	}
		
	void Update () {
        if (doNachala < 0)
        {
        ojidanie -= Time.deltaTime;
            // A reversal needs the bound to be passed and ojidanie below 0, so within 0.5 s of a
            // reversal the plate can run past a bound. With speed 1.25 and razbros 2, one pass
            // from -2 to 2 takes 3.2 s.
            if (plastina.localPosition.z > razbros  && ojidanie < 0f)
            {
                ojidanie = 0.5f;
                verh = false;
            }
            else if (plastina.localPosition.z < -razbros  && ojidanie < 0f)
            {
                ojidanie = 0.5f;
                verh = true;
            }

            if (verh)
            {
                plastina.Translate(0, 0, speed * Time.deltaTime);
            }
            else
            {
                plastina.Translate(0, 0, -speed * Time.deltaTime);
            }
        }
        else
        {
			doNachala -= Time.deltaTime;
        }
	}
}
