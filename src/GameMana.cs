/*
 * A one-shot timer in the static k counts up while stat is false and shows dem while 1 < k < 2.
 * Past 2 it hides dem, sets stat true and resets k, so counting stops.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMana : MonoBehaviour
{
    public GameObject dem;
    public static float k;
    public static bool stat;
    void Start()
    {
        stat = false;
        k = 0;
    }

    void Update()
    {
        if(stat == false)
        {
            k += Time.deltaTime;
        }
        if(k > 1 && k < 2)
        {
            dem.SetActive(true);
        }
        if(k > 2)
        {
            dem.SetActive(false);
            stat = true;
            k = 0;
        }
    }
}
