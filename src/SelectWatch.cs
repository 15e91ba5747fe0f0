/*
 * After 0.25 seconds, spawns up to six fighters from the same PlayerPrefs keys as SelectPla2v2,
 * with no control prefab. Every side-one slot, pla1 included, indexes pla2, and every side-two
 * slot indexes ene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectWatch: MonoBehaviour
{
    public GameObject[] pla2;
    public GameObject[] ene;
    public int k;
    public int k2;
    public int k3;
    public int n;
    public int n2;
    public int n3;
    public Transform plaa;
    public Transform enee;
    /// <summary>
    /// All six keys are read once here, so values changed later in this scene have no effect.
    /// </summary>
    void Start()
    {
        k = PlayerPrefs.GetInt("pla1");
        k2 = PlayerPrefs.GetInt("pla11");
        k3 = PlayerPrefs.GetInt("pla111");
        n = PlayerPrefs.GetInt("pla2");
        n2 = PlayerPrefs.GetInt("pla22");
        n3 = PlayerPrefs.GetInt("pla222");
        StartCoroutine(Chienn());
    }
    IEnumerator Chienn()
    {
        yield return new WaitForSeconds(0.25f);
        // A key set to 0, as ChonPla1.Start leaves pla1, pla11 and pla111, skips that slot, while
        // pla1 set to 4 spawns pla2[3] at plaa.
        if (k != 0)
        {
            Instantiate(pla2[k - 1], new Vector3(plaa.transform.position.x, plaa.transform.position.y, pla2[k - 1].transform.position.z), Quaternion.identity);
        }
        if (k2 != 0)
        {
            Instantiate(pla2[k2 - 1], new Vector3(plaa.transform.position.x, plaa.transform.position.y, pla2[k2 - 1].transform.position.z), Quaternion.identity);
        }
        if (k3 != 0)
        {
            Instantiate(pla2[k3 - 1], new Vector3(plaa.transform.position.x, plaa.transform.position.y, pla2[k3 - 1].transform.position.z), Quaternion.identity);
        }

        // An absent key reads as the GetInt default of 0 and leaves that slot empty, while a
        // stored 2 spawns ene[1] at enee.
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

    }

}
