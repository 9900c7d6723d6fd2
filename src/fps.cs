using UnityEngine;
using UnityEngine.UI;

public class fps : MonoBehaviour
{
    public Text fpss;
    int kadri;
    int sekundi;
    int oldsekundi;
    int okruglenno;
    float vesfps;

    void Update()
    {
        FePeEs();
    }

    /// <summary>
    /// Averages 1/deltaTime over each whole second of game time, e.g. frames at 50 and 70 show 60.
    /// </summary>
    void FePeEs()
    {
        vesfps += 1 / Time.deltaTime;
        sekundi = (int)Time.time;
        kadri++;
        if (sekundi > oldsekundi)
        {
            oldsekundi = sekundi;
            okruglenno = (int)(vesfps / kadri);
            fpss.text = okruglenno.ToString();
            kadri = 0;
            vesfps = 0;
        }
    }
}
