/*
 * Half a second after Start, activates Enemy and then spawns pla[k-1] at kec and contr[k-1] at
 * this object. k is read from pla1, so pla1 2 gives index 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectTest : MonoBehaviour
{
    public GameObject[] pla;
    public GameObject[] contr;
    public int k;
    public int n;
    public Transform kec;
    public GameObject Enemy;
    void Start()
    {
        k = PlayerPrefs.GetInt("pla1");
        StartCoroutine(Plaa());
    }
    IEnumerator Plaa()
    {
        yield return new WaitForSeconds(0.5f);
        Enemy.SetActive(true);
        Instantiate(pla[k-1], new Vector3(kec.transform.position.x, kec.transform.position.y, pla[k-1].transform.position.z), Quaternion.identity);
        Instantiate(contr[k-1], transform.position, Quaternion.identity);
    }
}
