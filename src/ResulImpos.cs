/*
 * Once either static health is at 0 or below, it waits one second and shows win, lose or draw. Two
 * seconds later it shows awawd on a win and shows thoat in every outcome.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ResulImpos : MonoBehaviour
{
    public GameObject win;
    public GameObject lose;
    public GameObject draw;
    public GameObject thoat;
    public GameObject awawd;
    public int NN;
    public string vee;

    void Update()
    {
        // NN is the level after the one stored in sprit, so winning level 3 makes NN 4.
        NN = PlayerPrefs.GetInt("sprit") + 1;
        if (HealthEne.Mau <= 0 || HealthPla.Mau <= 0)
        {
            StartCoroutine(KetThuc());
        }
    }

    IEnumerator KetThuc()
    {
        yield return new WaitForSeconds(1);
        if (HealthEne.Mau <= 0 && HealthPla.Mau > 0)
        {
            win.SetActive(true);
            // This only ever raises progress: if Len already holds 4 or more, winning level 3
            // changes nothing.
            if (TienLennn.Len < NN)
            {
                TienLennn.Len = NN;
                PlayerPrefs.SetInt("tiep", TienLennn.Len);
            }
        }
        if (HealthEne.Mau > 0 && HealthPla.Mau <= 0)
        {
            lose.SetActive(true);
        }
        // A draw when both values are at 0 or below.
        if (HealthEne.Mau <= 0 && HealthPla.Mau <= 0)
        {
            draw.SetActive(true);
        }
        yield return new WaitForSeconds(2);
        if (HealthEne.Mau <= 0 && HealthPla.Mau > 0)
        {
            awawd.SetActive(true);
        }
        thoat.SetActive(true);
    }
}
