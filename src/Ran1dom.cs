/*
 * Picks random options for two groups of three picks. Each pick is stored as its index plus one
 * under the PlayerPrefs keys pla1, pla11, pla111 and pla2, pla22, pla222, and its picture is shown
 * in ima. Random1v1v fills only pla1 and pla2. Random3v3v fills all six and first sets the static
 * Ran flag, which ChonHero2 checks before redrawing.
 */
using UnityEngine;
using UnityEngine.UI;
public class Ran1dom : MonoBehaviour
{
    public Image[] ima;
    public int Max;
    /// <summary>
    /// Static, so it is shared by every instance and readable as Ran1dom.Ran.
    /// </summary>
    public static bool Ran;
    public GameObject Du;
    public GameObject danh;
    public Sprite[] spi;
    public int N1;
    public int N11;
    public int N111;
    public int N2;
    public int N22;
    public int N222;
    void Start()
    {
      Ran = false;
    }
    public void Random1v1v()
    {
        RanPla1();
        RanPla2();
    }

    public void Random3v3v()
    {
        Ran = true;
        RanPla1();
        RanPla2();
        RanPla111();
        RanPla11();
        RanPla22();
        RanPla222();
    }
    public void RanPla1()
    {
        // Range with int arguments excludes Max, so N1 is 0 to Max-1. The +1 keeps 0 free for an
        // empty pick, e.g. N1 = 2 stores 3 and shows spi[2].
        N1 = Random.Range(0, Max);
        PlayerPrefs.SetInt("pla1", N1 + 1);
        ima[0].GetComponent<Image>().sprite = spi[N1];
        // RanPla1 is the only method that activates Du and danh, and both modes call it.
        Du.SetActive(true);
        danh.SetActive(true);
    }

    public void RanPla11()
    {
        N11 = Random.Range(0, Max);
        PlayerPrefs.SetInt("pla11", N11 + 1);
        ima[1].GetComponent<Image>().sprite = spi[N11];
    }

    public void RanPla111()
    {
        N111 = Random.Range(0, Max);
        PlayerPrefs.SetInt("pla111", N111 + 1);
        ima[2].GetComponent<Image>().sprite = spi[N111];
    }


    public void RanPla2()
    {
        N2 = Random.Range(0, Max);
        PlayerPrefs.SetInt("pla2", N2 + 1);
        ima[3].GetComponent<Image>().sprite = spi[N2];

    }

    public void RanPla22()
    {
        N22 = Random.Range(0, Max);
        PlayerPrefs.SetInt("pla22", N22 + 1);
        ima[4].GetComponent<Image>().sprite = spi[N22];
    }

    public void RanPla222()
    {
        N222 = Random.Range(0, Max);
        PlayerPrefs.SetInt("pla222", N222 + 1);
        ima[5].GetComponent<Image>().sprite = spi[N222];
    }

}
