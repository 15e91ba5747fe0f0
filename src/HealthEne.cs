/*
 * Start sets the static Mau, which every instance shares, to mauMax. Update scales x to
 * Mau/mauMax, or to 0 once Mau is negative, so a max of 10 with 4 left gives 0.4. If called every
 * frame, TruMau drains 1.5 per second and TruNhiuMau drains 2.5.
 */
using UnityEngine;

public class HealthEne : MonoBehaviour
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
