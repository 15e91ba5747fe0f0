/*
 * Shows the fight result once HealthEne.Mau or HealthPla.Mau drops to 0 or below. After one second
 * it activates win, lose or draw, and after two more seconds it shows awawd on a win and thoat in
 * every case.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResultMenuFight : MonoBehaviour
{
    public GameObject win;
    public GameObject lose;
    public GameObject draw;
    public GameObject thoat;
    public GameObject awawd;

    // Update is called once per frame
    void Update()
    {
        // Each frame in which this holds starts another KetThuc, so several can run and activate
        // the same objects.
        if (HealthEne.Mau <= 0 || HealthPla.Mau <= 0)
        {
            StartCoroutine(KetThuc());
        }
    }

    IEnumerator KetThuc()
    {
        yield return new WaitForSeconds(1);
        // Health is read again after the wait, so the result reflects the values one second later.
        if (HealthEne.Mau <= 0 && HealthPla.Mau > 0)
        {
            win.SetActive(true);
        }

        if (HealthEne.Mau > 0 && HealthPla.Mau <= 0)
        {
            lose.SetActive(true);
        }
        // Draw when both values are at zero or below.
        if (HealthEne.Mau <= 0 && HealthPla.Mau <= 0)
        {
            draw.SetActive(true);
        }
        yield return new WaitForSeconds(2);
        if(HealthEne.Mau <= 0 && HealthPla.Mau > 0)
        {
            awawd.SetActive(true);
        }
        thoat.SetActive(true);
    }

}
