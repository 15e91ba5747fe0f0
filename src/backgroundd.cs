/*
 * Picks a random index from 0 up to Max - 1 into backk and spawns that prefab at x = 0, keeping
 * the prefab's own y and z.
 */
using UnityEngine;

public class backgroundd : MonoBehaviour {
    public GameObject[] backk;
    public int n, Max;
    // Use this for initialization
    void Start ()
    {
        n = Random.Range(0, Max);
        Instantiate(backk[n], new Vector3(0, backk[n].transform.position.y, backk[n].transform.position.z), Quaternion.identity);
    }	
}
