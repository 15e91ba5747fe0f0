/*
 * Keeps a second static Mau that HuyControl and ResulImpos compare with HealthEne.Mau. Each Start
 * resets it to mauMax, and Update draws Mau/mauMax clamped at 0, so 3 of 12 gives 0.25. The drain
 * calls subtract 1.5 or 2.5 times deltaTime.
 */
using UnityEngine;

public class HealthPla : MonoBehaviour
{
    public float mauMax; 
    public float ma;
    public static float Mau;
    void Start()
    {
        Mau = mauMax;
    }

    void Update()
    {
        ma = Mau;
        if (Mau >= 0)
        {
            transform.localScale = new Vector3(Mau / mauMax, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(0,1, 1);
        }
    }

    public static void TruMau()
    {
        Mau -= 1.5f * Time.deltaTime;
    }
    public static void TruNhiuMau()
    {
        Mau -= 2.5f * Time.deltaTime;
    }
}
