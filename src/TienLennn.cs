/*
 * Len counts unlocked buttons, loaded from tiep or set to 1 when that key is absent. Start enables
 * but[0] through but[Len-1], and ResulImpos raises Len on a win.
 */
using UnityEngine;

public class TienLennn : MonoBehaviour
{
    public static int Len;
    public GameObject[] but;
    public float l;
    void Start()
    {
        if (PlayerPrefs.HasKey("tiep"))
        {
            Len = PlayerPrefs.GetInt("tiep");
        }
        else
        {
            Len = 1;
        }
        for (int k = 0; k < Len; k++)
        {
            but[k].SetActive(true);
        }
    }

    void Update()
    {
        l = Len;
    }
}
