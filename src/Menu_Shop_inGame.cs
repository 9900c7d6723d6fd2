/*
 * Refreshes an in-game shop panel each time it is enabled. It first calls Vkl_Shop on the
 * "AngryBob(Clone)" object when one exists. It then draws hearts and stars from the saved counts
 * and fills both coin labels from the saved coins. Each purchase method spends 10 coins to raise
 * the saved star or heart count by one, up to 3. It then redraws the icons and labels and calls
 * Perezapusk on that same object.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;







public class Menu_Shop_inGame : MonoBehaviour
{



    private Text money1;
    private Text money2;


    public Sprite serdce_full;
    public Sprite zvezda_full;
    public Sprite zvezda_null;

    public Image[] jizni;
    public Image[] zvezdi;


    private int hp;
    private int zv;












    void OnEnable()
    {
        if (GameObject.Find("AngryBob(Clone)")) {
            GameObject.Find("AngryBob(Clone)").transform.GetComponent<GoGoBob>().Vkl_Shop();
        }

        hp = PlayerPrefs.GetInt("HP");
        // Only the first hp hearts are set; the rest keep whatever sprite they already had.
        for (int h = 0; h < hp; h++) {
            jizni[h].sprite = serdce_full;
        }

        zv = PlayerPrefs.GetInt("zvezdi");
        // Stars are reset before the refill, so a lower saved count shows fewer full stars.
        zvezdi[0].sprite = zvezda_null;
        zvezdi[1].sprite = zvezda_null;
        zvezdi[2].sprite = zvezda_null;
        for (int h = 0; h < zv; h++) {
            zvezdi[h].sprite = zvezda_full;
        }




        // Both labels are the first two children of the object named coins2, and the lookup is
        // repeated on every enable.
        money1 = GameObject.Find("coins2").transform.GetChild(0).GetComponent<Text>();
        money2 = GameObject.Find("coins2").transform.GetChild(1).GetComponent<Text>();
        money1.text = PlayerPrefs.GetInt("coins").ToString();
        money2.text = PlayerPrefs.GetInt("coins").ToString();



    }




    public void Pokupka_zvezd()
    {
        // At least 10 coins are needed: with 25 coins and zv 1, the result is 15 coins and zv 2.
        if (zv < 3 && PlayerPrefs.GetInt("coins") > 9) {


            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") -10);

            money1.text = PlayerPrefs.GetInt("coins").ToString();
            money2.text = PlayerPrefs.GetInt("coins").ToString();



            zv++;
            PlayerPrefs.SetInt("zvezdi", zv);
            for (int h = 0; h < zv; h++) {
                zvezdi[h].sprite = zvezda_full;
            }

            if (GameObject.Find("AngryBob(Clone)")) {
                GameObject.Find("AngryBob(Clone)").transform.GetComponent<GoGoBob>().Perezapusk();
            }
        }
    }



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

            if (GameObject.Find("AngryBob(Clone)")) {
                GameObject.Find("AngryBob(Clone)").transform.GetComponent<GoGoBob>().Perezapusk();
            }
        }
    }
}
