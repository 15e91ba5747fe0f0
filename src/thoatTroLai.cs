/*
 * Finds a QCfull at start, and Thoat asks it to show its interstitial.
 */
using UnityEngine;

public class thoatTroLai : MonoBehaviour {
    public QCfull adddd;
    // Use this for initialization
    void Start () {
        adddd = FindObjectOfType<QCfull>();
    }
    public void Thoat()
    {
        adddd.Show();
    }
}
