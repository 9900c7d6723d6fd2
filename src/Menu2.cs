/*
 * Runs a scrolling scene-select map. On start it restores the saved camera X, reads the stored
 * progress count, unlocks the matching buttons and panels, and picks one button to pulse. Each
 * frame the camera either glides toward the newest panel or follows a finger drag. A button press
 * shows a loading object and loads a scene by index after a short delay.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;





public class Menu2 : MonoBehaviour
{


    /// <summary>
    /// Static, so it outlives scene reloads; it starts at 100, so the first Start after launch sees
    /// no rise in progress and the glide stays off.
    /// </summary>
    public static int proideno_old = 100;

    public GameObject loadiing;

    private int nomerZagruzki = 1;
    public Transform[] panels;
    public Transform[] knopki;
    private RectTransform knopka_migaushaia;
    private int proideno=1;
    private bool uvelKolco = true;
    private float razmerKolca=0.5f;

    public Transform cam;
    private Camera component_cam;
    private Ray ray;
    private RaycastHit hit;
    private float oldposPalcaX=0;

    private Transform palecpos;

    private float  camposX;


    private bool pereezd_kameri;
    





    void Start()
    {
        
        component_cam = cam.GetComponent<Camera>();
        palecpos = cam.GetChild(0);

        if (PlayerPrefs.HasKey("camposX")) {
            cam.position = new Vector3(PlayerPrefs.GetFloat("camposX"), cam.position.y, cam.position.z);
        } 

        if (proideno_old < PlayerPrefs.GetInt("proideno")) {
            pereezd_kameri = true;
        }
        proideno = PlayerPrefs.GetInt("proideno");
        proideno_old = proideno;





        Time.timeScale = 1;
        // At 18 the indices shift down by one: knopki[0] to knopki[16] are activated, panel
        // indices are clamped to 15, and no button is picked to pulse, which matches the proideno
        // < 18 check in KnopkaMigaet.
        if (proideno == 18) {
            for (int x = 0; x < proideno; x++) {
                if (x > 0) {
                    knopki[x - 1].gameObject.SetActive(true);
                    panels[Mathf.Clamp(x-1,0,15)].localPosition = Vector3.zero;
                }
            }
        } else {
            // For proideno 3 this activates knopki[1] and knopki[2] and zeroes panels[0] and
            // panels[1]; knopki[0] is left as it is.
            for (int x = 0; x < proideno; x++) {
                if (x > 0) {
                    knopki[x].gameObject.SetActive(true);
                    panels[x - 1].localPosition = Vector3.zero;
                }
            }
            knopka_migaushaia = knopki[Mathf.Clamp(proideno-1,0,120)].GetChild(0).GetComponent<RectTransform>();
        }            
    }


    void Update()
    {
        Scrolling();
        KnopkaMigaet();
    }






    private void Scrolling()
    {
        if (pereezd_kameri) {
            // The glide aims at panels[proideno-2], the last panel zeroed in Start, and moves at 3
            // units per second along X only.
            if (proideno < 18) {
                cam.position = Vector3.MoveTowards(cam.position, new Vector3(panels[proideno-2].position.x, cam.position.y, cam.position.z), 3f * Time.deltaTime);
            }
        }

        


        if (Input.GetMouseButton(0)) {
            // Any press or drag stops the glide, and nothing turns it back on until the scene
            // starts again.
            pereezd_kameri = false;
            ray = component_cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 15)) {
				palecpos.position=hit.point;




                // On the press frame the old X is set to the current one, so the first drag delta
                // is zero.
                if (Input.GetMouseButtonDown(0)) {
                    oldposPalcaX = palecpos.localPosition.x;
                }

                // Moving the finger marker from local X 2 to 1.5 shifts the camera by +0.5, kept
                // within -6 to 73.
                camposX = Mathf.Clamp( cam.position.x + (oldposPalcaX - palecpos.localPosition.x) * 1, -6, 73);
                cam.position = new Vector3( camposX, cam.position.y, cam.position.z);

                oldposPalcaX = palecpos.localPosition.x;

            }
        }

        




    }




    private void KnopkaMigaet() {
        if (proideno < 18) {
            // The direction flips only once the scale passes 1.1 or 0.9, so it swings between
            // about those values at 0.5 per second.
            if (razmerKolca > 1.1f) {
                uvelKolco = false;
            } else if (razmerKolca < 0.9f) {
                uvelKolco = true;
            }

            if (uvelKolco) {
                razmerKolca += 0.5f * Time.deltaTime;
            } else {
                razmerKolca -= 0.5f * Time.deltaTime;
            }

            knopka_migaushaia.localScale = new Vector3(razmerKolca, razmerKolca, razmerKolca);

        }
    }









    public void LoadSceneNomer(int nom)
    {
        nomerZagruzki = nom;
        loadiing.SetActive(true);
        // The delay lets the loading object become active before the scene load runs.
        Invoke("loadde", 0.1f);

        // Saves where the camera is, so the next visit opens the map there.
        PlayerPrefs.SetFloat("camposX", cam.position.x);
    }




    private void loadde()
    {
        SceneManager.LoadScene(nomerZagruzki);
    }




}
