/*
 * Builds a single-level scene from sprit, held in n. pla[n-1] appears at cekk at once, contr[n-1]
 * appears at this object after 2.5 seconds, and ene[n-1] appears at check after 20 seconds. Both
 * delays use scaled time, so a pause stretches them. A few levels also get a HoTro extra at cekk.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelecImp : MonoBehaviour
{
    public GameObject[] pla;
    public GameObject[] contr;
    public GameObject[] ene;
    public GameObject[] HoTro;
    public int k;
    public int n;
    public Transform check;
    public Transform cekk;
    void Start()
    {
        n = PlayerPrefs.GetInt("sprit");
        // Each spawned object keeps the prefab's own z and takes x and y from the marker.
        Instantiate(pla[n-1], new Vector3(cekk.transform.position.x, cekk.transform.position.y, pla[n-1].transform.position.z), Quaternion.identity);
        StartCoroutine(Chienn());
        StartCoroutine(Adv());
        // These checks compare the 0-based index. Level 5 gets HoTro[1], levels 10 and 17 both get
        // HoTro[2], and level 14 gets HoTro[9].
        if(n-1 == 4)
        {
            Instantiate(HoTro[1], new Vector3(cekk.transform.position.x, cekk.transform.position.y, HoTro[1].transform.position.z), Quaternion.identity);
        }
        if(n-1 == 9)
        {
            Instantiate(HoTro[2], new Vector3(cekk.transform.position.x, cekk.transform.position.y, HoTro[2].transform.position.z), Quaternion.identity);
        }
        if (n - 1 == 13)
        {
            Instantiate(HoTro[9], new Vector3(cekk.transform.position.x, cekk.transform.position.y, HoTro[9].transform.position.z), Quaternion.identity);
        }
        if (n - 1 == 16)
        {
            Instantiate(HoTro[2], new Vector3(cekk.transform.position.x, cekk.transform.position.y, HoTro[2].transform.position.z), Quaternion.identity);
        }
    }
    IEnumerator Chienn()
    {
        yield return new WaitForSeconds(2.5f);
        Instantiate(contr[n-1], transform.position, Quaternion.identity);
    }
    IEnumerator Adv()
    {
        yield return new WaitForSeconds(20);
        Instantiate(ene[n - 1], new Vector3(check.transform.position.x, check.transform.position.y, ene[n-1].transform.position.z), Quaternion.identity);
    }
}
