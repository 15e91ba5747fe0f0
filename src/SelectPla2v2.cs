/*
 * Spawns a team match from six PlayerPrefs keys: pla1, pla11 and pla111 for side one at plaa, and
 * pla2, pla22 and pla222 for side two at enee. A value of 0 means an empty slot, and a value n
 * means array index n-1. After a further 2.5 seconds it places contr[k-1], chosen by the first
 * side-one slot, at this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectPla2v2: MonoBehaviour
{
    public GameObject[] pla;
    public GameObject[] pla2;
    public GameObject[] ene;
    public GameObject[] contr;
    public int k;public int k2;public int k3;
    public int n;public int n2;public int n3;
    public Transform plaa;
    public Transform enee;
    void Start()
    {
        k  = PlayerPrefs.GetInt("pla1");
        k2 = PlayerPrefs.GetInt("pla11");
        k3 = PlayerPrefs.GetInt("pla111");
        n  = PlayerPrefs.GetInt("pla2");
        n2 = PlayerPrefs.GetInt("pla22");
        n3 = PlayerPrefs.GetInt("pla222");
        StartCoroutine(Chienn());
    }
    IEnumerator Chienn()
    {
        yield return new WaitForSeconds(0.25f);
        if (k != 0)
        {
            Instantiate(pla[k - 1], new Vector3(plaa.transform.position.x, plaa.transform.position.y, pla[k - 1].transform.position.z), Quaternion.identity);
        }
        // The second and third side-one slots index pla2, not pla, so pla1 3, pla11 0 and pla111 7
        // spawn pla[2] and pla2[6].
        if (k2 != 0)
        {
            Instantiate(pla2[k2 - 1], new Vector3(plaa.transform.position.x, plaa.transform.position.y, pla2[k2 - 1].transform.position.z), Quaternion.identity);
        }
        if (k3 != 0)
        {
            Instantiate(pla2[k3 - 1], new Vector3(plaa.transform.position.x, plaa.transform.position.y, pla2[k3 - 1].transform.position.z), Quaternion.identity);
        }

        // All side-two slots draw from the one ene array and share one spawn point, so no stored
        // value may exceed the length of ene.
        if (n != 0)
        {
            Instantiate(ene[n - 1], new Vector3(enee.transform.position.x, enee.transform.position.y, ene[n - 1].transform.position.z), Quaternion.identity);
        }
        if (n2 != 0)
        {
            Instantiate(ene[n2 - 1], new Vector3(enee.transform.position.x, enee.transform.position.y, ene[n2 - 1].transform.position.z), Quaternion.identity);
        }
        if (n3 != 0)
        {
            Instantiate(ene[n3 - 1], new Vector3(enee.transform.position.x, enee.transform.position.y, ene[n3 - 1].transform.position.z), Quaternion.identity);
        }

        yield return new WaitForSeconds(2.5f);
        Instantiate(contr[k - 1], transform.position, Quaternion.identity);
    }

}
