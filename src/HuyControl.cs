/*
 * Destroys its own GameObject on the first frame either static health, HealthPla.Mau or
 * HealthEne.Mau, is at or below 0.
 */
using UnityEngine;

public class HuyControl : MonoBehaviour
{
   
    void Update()
    {
        if (HealthPla.Mau <= 0 || HealthEne.Mau <= 0)
        {
            Destroy(gameObject);
        }
    }
}
