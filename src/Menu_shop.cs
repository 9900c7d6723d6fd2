/*
 * Runs the main shop screen. It shows heart, star and coin counts from PlayerPrefs, spins a
 * character preview, and lets the player buy hearts, stars and outfit items. Eight outfit buttons
 * cover three slots: head (0 to 3), face (4 and 5) and body (6 and 7). Buttons 0, 4 and 6 are
 * free, and the others need an ownership key. ViborSmotki either equips an owned item through the
 * saved slot value and VSborShmotok, or previews an unowned one through OsmotrShmotok and enables
 * the buy button when coins suffice. PokupkaVeshi buys the last selected item and reselects it so
 * it gets equipped.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;







public class Menu_shop : MonoBehaviour
{
    public GameObject menuShop;

    public GameObject buttonShop;

    public Text money1;
    public Text money2;

    private bool isOpen;

    /// <summary>
    /// Child 0 of buttonShop, which Nadpis_Shop_poz moves back and forth each frame.
    /// </summary>
    private RectTransform nadpis_migaet;

    public Sprite serdce_full;
    public Sprite zvezda_full;

    public Image[] jizni;
    public Image[] zvezdi;


    private int hp;
    private int zv;


    public Transform persKrutitsya;



    public SkinnedMeshRenderer persTelo;
    /// <summary>
    /// Outfit objects toggled by index: 0 and 1 for face, 2 to 4 for head, 5 and 6 for body.
    /// </summary>
    public GameObject[] veshi;
    public Material[] skini_persa;

    public Sprite seraya_knopka;
    public Sprite chernaya_knopka;
    /// <summary>
    /// One image per outfit button, 0 to 7. Child 1 of each is shown for the item in use, and child
    /// 2 is hidden once the item is owned.
    /// </summary>
    public Image[] ottenok_knopok;


    /// <summary>
    /// The last button passed to ViborSmotki; PokupkaVeshi buys by this index.
    /// </summary>
    private int vibranNomerKnopki;

    public Button knopkaBuy;


    /// <summary>
    /// True while the label moves right.
    /// </summary>
    private bool  migaetVpered=true;




    void Start()
    {

        // HP defaults to 3 the first time; stars and coins have no default, so GetInt gives 0 for
        // them.
        if (!PlayerPrefs.HasKey("HP")) {
            PlayerPrefs.SetInt("HP",3);
        }


        // Only the first hp hearts get the full sprite; the rest keep the sprite set in the scene.
        hp = PlayerPrefs.GetInt("HP");
        for (int h = 0; h < hp; h++) {
            jizni[h].sprite = serdce_full;
        }

        zv = PlayerPrefs.GetInt("zvezdi");
        for (int h = 0; h < zv; h++) {
            zvezdi[h].sprite = zvezda_full;
        }


        nadpis_migaet = buttonShop.transform.GetChild(0).GetComponent<RectTransform>();

        money1.text = PlayerPrefs.GetInt("coins").ToString();
        money2.text = PlayerPrefs.GetInt("coins").ToString();



        // Hides the price tags of owned items, then shows the saved outfit, which is the free
        // option in every slot on a fresh profile.
        OtkluchenieCennika();
        VSborShmotok();
    }




    void Update()
    {
        Nadpis_Shop_poz();

        // Subtracts 50 degrees per second from the Y angle, so the preview turns at the same speed
        // at any frame rate.
        persKrutitsya.localEulerAngles = new Vector3(0, persKrutitsya.localEulerAngles.y - 50 * Time.deltaTime, 0);
    }



    public void ViborSmotki(int nomKnopki) {
        vibranNomerKnopki = nomKnopki;
        // The buy button starts disabled and is turned on again only for an unowned item the
        // player can afford, so owned and free items never leave it on.
        knopkaBuy.interactable = false;

        if (nomKnopki == 0) {
            ottenok_knopok[0].transform.GetChild(1).gameObject.SetActive(true);
            ottenok_knopok[1].transform.GetChild(1).gameObject.SetActive(false);
            ottenok_knopok[2].transform.GetChild(1).gameObject.SetActive(false);
            ottenok_knopok[3].transform.GetChild(1).gameObject.SetActive(false);
            PlayerPrefs.SetInt("head", 0);
            VSborShmotok();
        } else if (nomKnopki == 1) {
            // An owned hat is equipped at once: head 1 is saved and the outfit is rebuilt.
            if (PlayerPrefs.HasKey("shlapa")) {
                ottenok_knopok[0].transform.GetChild(1).gameObject.SetActive(false);
                ottenok_knopok[1].transform.GetChild(1).gameObject.SetActive(true);
                ottenok_knopok[2].transform.GetChild(1).gameObject.SetActive(false);
                ottenok_knopok[3].transform.GetChild(1).gameObject.SetActive(false);
                PlayerPrefs.SetInt("head", 1);
                VSborShmotok();
            } else {
                
                // This check matches the 30 coins that PokupkaVeshi takes: 30 coins enables the
                // button, 29 does not.
                if (PlayerPrefs.GetInt("coins") >29) {
                    knopkaBuy.interactable = true;
                }
                // Unowned items are shown but not saved, so the equipped outfit stays unchanged.
                OsmotrShmotok(1);
            }
        } else if (nomKnopki == 2) {
            if (PlayerPrefs.HasKey("ochkiMal")) {
                ottenok_knopok[0].transform.GetChild(1).gameObject.SetActive(false);
                ottenok_knopok[1].transform.GetChild(1).gameObject.SetActive(false);
                ottenok_knopok[2].transform.GetChild(1).gameObject.SetActive(true);
                ottenok_knopok[3].transform.GetChild(1).gameObject.SetActive(false);
                PlayerPrefs.SetInt("head", 2);
                VSborShmotok();
            } else {
                
                if (PlayerPrefs.GetInt("coins") >49) {
                    knopkaBuy.interactable = true;
                }
                OsmotrShmotok(2);
            }
        } else if (nomKnopki == 3) {
            if (PlayerPrefs.HasKey("ochkiBol")) {
                ottenok_knopok[0].transform.GetChild(1).gameObject.SetActive(false);
                ottenok_knopok[1].transform.GetChild(1).gameObject.SetActive(false);
                ottenok_knopok[2].transform.GetChild(1).gameObject.SetActive(true);
                ottenok_knopok[3].transform.GetChild(1).gameObject.SetActive(false);
                PlayerPrefs.SetInt("head", 3);
                VSborShmotok();
            } else {
                
                if (PlayerPrefs.GetInt("coins") >39) {
                    knopkaBuy.interactable = true;
                }
                OsmotrShmotok(3);
            }

        } else if (nomKnopki == 4) {
            // The free face option; no ownership key is checked.
            ottenok_knopok[4].transform.GetChild(1).gameObject.SetActive(true);
            ottenok_knopok[5].transform.GetChild(1).gameObject.SetActive(false);
            PlayerPrefs.SetInt("face", 0);
            VSborShmotok();
        } else if (nomKnopki == 5) {
            if (PlayerPrefs.HasKey("maska")) {
                ottenok_knopok[4].transform.GetChild(1).gameObject.SetActive(false);
                ottenok_knopok[5].transform.GetChild(1).gameObject.SetActive(true);
                PlayerPrefs.SetInt("face", 1);
                VSborShmotok();
            } else {
                
                // The mask needs 95 coins, matching its deduction; the other thresholds follow the
                // same pattern with 50, 40 and 99.
                if (PlayerPrefs.GetInt("coins") >94) {
                    knopkaBuy.interactable = true;
                }
                OsmotrShmotok(5);
            }

        } else if (nomKnopki == 6) {
            ottenok_knopok[6].transform.GetChild(1).gameObject.SetActive(true);
            ottenok_knopok[7].transform.GetChild(1).gameObject.SetActive(false);
            PlayerPrefs.SetInt("body", 0);
            VSborShmotok();
        } else if (nomKnopki == 7) {
            if (PlayerPrefs.HasKey("jetpack")) {
                ottenok_knopok[6].transform.GetChild(1).gameObject.SetActive(true);
                ottenok_knopok[7].transform.GetChild(1).gameObject.SetActive(false);
                PlayerPrefs.SetInt("body", 1);
                VSborShmotok();
            } else {
                
                if (PlayerPrefs.GetInt("coins") >98) {
                    knopkaBuy.interactable = true;
                }
                OsmotrShmotok(7);
            }

        }
        

        
       


        // All buttons get the dark sprite, then the selected one gets the grey sprite; nomKnopki
        // must be below the array length, or the indexing throws.
        for (int u=0; u<ottenok_knopok.Length; u++) { 
            ottenok_knopok[u].sprite = chernaya_knopka; 
        }

            ottenok_knopok[nomKnopki].sprite = seraya_knopka;


    }



    public void PokupkaVeshi() {
        
        


        // Each branch checks ownership and coins again, so a second press after buying changes
        // nothing. Free buttons 0, 4 and 6 match no branch.
        if (vibranNomerKnopki == 1) {
            if (!PlayerPrefs.HasKey("shlapa") && PlayerPrefs.GetInt("coins") > 29) {
                PlayerPrefs.SetInt("shlapa", 1);
               
                OtkluchenieCennika();
                // After the key is set, reselecting takes the owned branch, which saves the slot
                // value and equips the item. It runs before the deduction and reads no coins on
                // that path.
                ViborSmotki(vibranNomerKnopki); 
                // For example, 45 coins before buying the hat leaves 15.
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") -30);
                money1.text = PlayerPrefs.GetInt("coins").ToString();
                money2.text = PlayerPrefs.GetInt("coins").ToString();
             
            }
        } else if (vibranNomerKnopki == 2) {
            if (!PlayerPrefs.HasKey("ochkiMal") && PlayerPrefs.GetInt("coins") > 49) {
                PlayerPrefs.SetInt("ochkiMal", 1);
                OtkluchenieCennika();
                ViborSmotki(vibranNomerKnopki); 
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") -50);
                money1.text = PlayerPrefs.GetInt("coins").ToString();
                money2.text = PlayerPrefs.GetInt("coins").ToString();
            }
        } else if (vibranNomerKnopki == 3) {
            if (!PlayerPrefs.HasKey("ochkiBol") && PlayerPrefs.GetInt("coins") > 39) {
                PlayerPrefs.SetInt("ochkiBol", 1);
                OtkluchenieCennika();
                ViborSmotki(vibranNomerKnopki);
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") -40);
                money1.text = PlayerPrefs.GetInt("coins").ToString();
                money2.text = PlayerPrefs.GetInt("coins").ToString();

                
            }
        } else if (vibranNomerKnopki == 5) {
            if (!PlayerPrefs.HasKey("maska") && PlayerPrefs.GetInt("coins") > 94) {
                PlayerPrefs.SetInt("maska", 1);
                OtkluchenieCennika();
                ViborSmotki(vibranNomerKnopki); 
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") -95);
                money1.text = PlayerPrefs.GetInt("coins").ToString();
                money2.text = PlayerPrefs.GetInt("coins").ToString();
                
            }
        } else if (vibranNomerKnopki == 7) {
            if (!PlayerPrefs.HasKey("jetpack") && PlayerPrefs.GetInt("coins") > 98) {
                PlayerPrefs.SetInt("jetpack", 1);
                OtkluchenieCennika();
                ViborSmotki(vibranNomerKnopki); 
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") -99);
                money1.text = PlayerPrefs.GetInt("coins").ToString();
                money2.text = PlayerPrefs.GetInt("coins").ToString();
            }
        }
    }










    private void VSborShmotok() {
        // Missing keys read as 0, which selects the free option in each slot; other values leave
        // the objects and markers as they were.
        int head = PlayerPrefs.GetInt("head");
        int face = PlayerPrefs.GetInt("face");
        int body = PlayerPrefs.GetInt("body");


        


        // For head values 1 to 3, exactly one of veshi[2], veshi[3] and veshi[4] is shown, and
        // none is shown for 0. The child 1 marker moves to the matching head button.
        if (head == 0) {
            veshi[2].SetActive(false);
            veshi[3].SetActive(false);
            veshi[4].SetActive(false);


            ottenok_knopok[0].transform.GetChild(1).gameObject.SetActive(true);
            ottenok_knopok[1].transform.GetChild(1).gameObject.SetActive(false);
            ottenok_knopok[2].transform.GetChild(1).gameObject.SetActive(false);
            ottenok_knopok[3].transform.GetChild(1).gameObject.SetActive(false);

        } else if (head == 1) {
            veshi[2].SetActive(true);
            veshi[3].SetActive(false);
            veshi[4].SetActive(false);

            ottenok_knopok[0].transform.GetChild(1).gameObject.SetActive(false);
            ottenok_knopok[1].transform.GetChild(1).gameObject.SetActive(true);
            ottenok_knopok[2].transform.GetChild(1).gameObject.SetActive(false);
            ottenok_knopok[3].transform.GetChild(1).gameObject.SetActive(false);

        } else if (head == 2) {
            veshi[2].SetActive(false);
            veshi[3].SetActive(true);
            veshi[4].SetActive(false);

            ottenok_knopok[0].transform.GetChild(1).gameObject.SetActive(false);
            ottenok_knopok[1].transform.GetChild(1).gameObject.SetActive(false);
            ottenok_knopok[2].transform.GetChild(1).gameObject.SetActive(true);
            ottenok_knopok[3].transform.GetChild(1).gameObject.SetActive(false);
        } else if (head == 3) {
            veshi[2].SetActive(false);
            veshi[3].SetActive(false);
            veshi[4].SetActive(true);

            ottenok_knopok[0].transform.GetChild(1).gameObject.SetActive(false);
            ottenok_knopok[1].transform.GetChild(1).gameObject.SetActive(false);
            ottenok_knopok[2].transform.GetChild(1).gameObject.SetActive(false);
            ottenok_knopok[3].transform.GetChild(1).gameObject.SetActive(true);
        }




        // The face value also swaps the body material: skini_persa[0] for value 0, skini_persa[1]
        // for value 1.
        if (face == 0) {
            veshi[0].SetActive(true);
            veshi[1].SetActive(false);
            ottenok_knopok[4].transform.GetChild(1).gameObject.SetActive(true);
            ottenok_knopok[5].transform.GetChild(1).gameObject.SetActive(false);
            persTelo.material = skini_persa[0];
        } else if (face == 1) {
            veshi[0].SetActive(false);
            veshi[1].SetActive(true);
            ottenok_knopok[4].transform.GetChild(1).gameObject.SetActive(false);
            ottenok_knopok[5].transform.GetChild(1).gameObject.SetActive(true);
            persTelo.material = skini_persa[1];
        }





        if (body == 0) {
            veshi[5].SetActive(true);
            veshi[6].SetActive(false);
            ottenok_knopok[6].transform.GetChild(1).gameObject.SetActive(true);
            ottenok_knopok[7].transform.GetChild(1).gameObject.SetActive(false);
        } else if (body == 1) {
            veshi[5].SetActive(false);
            veshi[6].SetActive(true);
            ottenok_knopok[6].transform.GetChild(1).gameObject.SetActive(false);
            ottenok_knopok[7].transform.GetChild(1).gameObject.SetActive(true);
        }
        







    }





    /// <summary>
    /// Previews one item. It first restores the saved outfit, then overrides only the slot that
    /// nomKnopki belongs to. It writes nothing to PlayerPrefs, so the next VSborShmotok undoes the
    /// preview.
    /// </summary>
    private void OsmotrShmotok(int nomKnopki) {
        VSborShmotok();
        // Writes the button number to the Unity console.
        print(nomKnopki);
        if (nomKnopki == 0) {
            veshi[2].SetActive(false);
            veshi[3].SetActive(false);
            veshi[4].SetActive(false);


        } else if (nomKnopki == 1) {
            veshi[2].SetActive(true);
            veshi[3].SetActive(false);
            veshi[4].SetActive(false);

        } else if (nomKnopki == 2) {
            veshi[2].SetActive(false);
            veshi[3].SetActive(true);
            veshi[4].SetActive(false);
        } else if (nomKnopki == 3) {
            veshi[2].SetActive(false);
            veshi[3].SetActive(false);
            veshi[4].SetActive(true);

        }



        // A face preview sets the material too, in the same way as VSborShmotok.
        if (nomKnopki == 4) {
            veshi[0].SetActive(true);
            veshi[1].SetActive(false);
            persTelo.material = skini_persa[0];
        } else if (nomKnopki == 5) {
            veshi[0].SetActive(false);
            veshi[1].SetActive(true);
            persTelo.material = skini_persa[1];
        }



        if (nomKnopki == 6) {
            veshi[5].SetActive(true);
            veshi[6].SetActive(false);
        } else if (nomKnopki == 7) {
            veshi[5].SetActive(false);
            veshi[6].SetActive(true);
        }
    }






    /// <summary>
    /// Only hides child 2 of each owned button; nothing here shows it again.
    /// </summary>
    private void OtkluchenieCennika() {
        if (PlayerPrefs.HasKey("shlapa")) {
            ottenok_knopok[1].transform.GetChild(2).gameObject.SetActive(false);
        } 
        if (PlayerPrefs.HasKey("ochkiMal")) {
            ottenok_knopok[2].transform.GetChild(2).gameObject.SetActive(false);
        } 
        if (PlayerPrefs.HasKey("ochkiBol")) {
            ottenok_knopok[3].transform.GetChild(2).gameObject.SetActive(false);
        } 
        if (PlayerPrefs.HasKey("maska")) {
            ottenok_knopok[5].transform.GetChild(2).gameObject.SetActive(false);
        } 
        if (PlayerPrefs.HasKey("jetpack")) {
            ottenok_knopok[7].transform.GetChild(2).gameObject.SetActive(false);
        }
        
    }




    /// <summary>
    /// With 3 stars a press does nothing; with 2 stars and 10 coins it ends at 0 coins and 3 stars.
    /// zv is read in Start and kept equal to the saved value.
    /// </summary>
    public void Pokupka_zvezd() {
        if (zv < 3 && PlayerPrefs.GetInt("coins") > 9) {


            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") -10);

            money1.text = PlayerPrefs.GetInt("coins").ToString();
            money2.text = PlayerPrefs.GetInt("coins").ToString();



            zv++;
            PlayerPrefs.SetInt("zvezdi", zv);
            // The refill covers indices 0 to zv-1, and since zv is at most 3, zvezdi needs at
            // least 3 entries.
            for (int h = 0; h < zv; h++) {
                zvezdi[h].sprite = zvezda_full;
            }
        }
    }



    /// <summary>
    /// Same rules for hearts: with hp 2 and 14 coins it ends at hp 3 and 4 coins.
    /// </summary>
    public void Pokupka_jiznei() {
        if (hp < 3 && PlayerPrefs.GetInt("coins") > 9) {


            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") -10);

            money1.text = PlayerPrefs.GetInt("coins").ToString();
            money2.text = PlayerPrefs.GetInt("coins").ToString();




            hp++;
            PlayerPrefs.SetInt("HP", hp);
            for (int h = 0; h < hp; h++) {
                jizni[h].sprite = serdce_full;
            }
        }
    }


    /// <summary>
    /// Moves the label at 5 units per second and reverses after x passes 3 or -3, so it can
    /// overshoot by one frame's step; y and z stay pinned at 1.5 and 0.
    /// </summary>
    private void Nadpis_Shop_poz() {
        
        if (migaetVpered) {
        if (nadpis_migaet.localPosition.x > 3) {
            migaetVpered = false;
        }

        nadpis_migaet.localPosition = new Vector3(nadpis_migaet.localPosition.x + 5 * Time.deltaTime, 1.5f, 0);


        } else { 
        
        if (nadpis_migaet.localPosition.x < -3) {
            migaetVpered = true;
        }

        nadpis_migaet.localPosition = new Vector3(nadpis_migaet.localPosition.x - 5 * Time.deltaTime, 1.5f, 0);


        }

    }

    /// <summary>
    /// isOpen starts false, so the first call opens the shop panel and hides its button; the next
    /// call reverses that.
    /// </summary>
    public void OpenShop()
    {
        isOpen =! isOpen;

        if (isOpen == true)
        {
            menuShop.SetActive(true);

            buttonShop.SetActive(false);
        }
        else
        {
            menuShop.SetActive(false);

            buttonShop.SetActive(true);
        }
    }

}
