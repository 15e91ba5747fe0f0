/*
 * On start, looks up a scene object whose name equals ad and destroys it if one exists.
 */
using UnityEngine;

public class deleteAD : MonoBehaviour {
    public GameObject ten;
    public string ad;
    // Use this for initialization	
    void Start () {
        ten = GameObject.Find(ad);
        if (ten != null)
        {
            Destroy(ten);
        }	
	}	
}
