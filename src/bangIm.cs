/*
 * Level selection. Start resets sprit to 0, each AdvN stores N in sprit and loads the scene named
 * in ten, and Vee loads the scene named in Tro without touching sprit. In the next scene, SelecImp
 * and chonBoss read the stored number as index N-1, and ResulImpos reads it as N+1 for the unlock
 * it writes to tiep. sprit must be written before LoadScene because the new scene reads it in
 * Start.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class bangIm : MonoBehaviour
{
    /// <summary>
    /// Last number written to sprit, which is 0 after Start.
    /// </summary>
    public int N1;
    public string ten;
    public string Tro;
    void Start()
    {
        N1 = 0;
        PlayerPrefs.SetInt("sprit", N1);
    }
    /// <summary>
    /// Vee does not write sprit, so the next scene sees the value Start set unless an Adv method
    /// ran first.
    /// </summary>
    public void Vee()
    {
        SceneManager.LoadScene(Tro);
    }

    /// <summary>
    /// Example: Adv1 stores 1, so SelecImp spawns pla[0], contr[0] and ene[0], chonBoss shows
    /// anh[0], and a win sets tiep to at least 2.
    /// </summary>
    public void Adv1()
    {
        N1 = 1;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv2()
    {
        N1 = 2;
        PlayerPrefs.SetInt("sprit", N1);
       SceneManager.LoadScene(ten);
    }
    public void Adv3()
    {
        N1 = 3;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv4()
    {
        N1 = 4;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    /// <summary>
    /// Adv5 stores 5, which SelecImp turns into index 4, and it also spawns HoTro[1].
    /// </summary>
    public void Adv5()
    {
        N1 = 5;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv6()
    {
        N1 = 6;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv7()
    {
        N1 = 7;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv8()
    {
        N1 = 8;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv9()
    {
        N1 = 9;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    /// <summary>
    /// Adv10 stores 10, which also brings in HoTro[2] in SelecImp.
    /// </summary>
    public void Adv10()
    {
        N1 = 10;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv11()
    {
        N1 = 11;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv12()
    {
        N1 = 12;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    /// <summary>
    /// Adv14 stores 14, for which SelecImp also spawns HoTro[9], so that array needs at least 10
    /// entries.
    /// </summary>
    public void Adv13()
    {
        N1 = 13;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv14()
    {
        N1 = 14;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv15()
    {
        N1 = 15;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv16()
    {
        N1 = 16;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    /// <summary>
    /// Adv17 stores 17 and, like Adv10, also gets HoTro[2].
    /// </summary>
    public void Adv17()
    {
        N1 = 17;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv18()
    {
        N1 = 18;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv19()
    {
        N1 = 19;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv20()
    {
        N1 = 20;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }

    /// <summary>
    /// Adv21 onward follow the same pattern, and because ten is a single field, every level loads
    /// the same scene and only sprit tells them apart.
    /// </summary>
    public void Adv21()
    {
        N1 = 21;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv22()
    {
        N1 = 22;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv23()
    {
        N1 = 23;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv24()
    {
        N1 = 24;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv25()
    {
        N1 = 25;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv26()
    {
        N1 = 26;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv27()
    {
        N1 = 27;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv28()
    {
        N1 = 28;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv29()
    {
        N1 = 29;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv30()
    {
        N1 = 30;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv31()
    {
        N1 = 31;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv32()
    {
        N1 = 32;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv33()
    {
        N1 = 33;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv34()
    {
        N1 = 34;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    public void Adv35()
    {
        N1 = 35;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
    /// <summary>
    /// Adv36 writes the highest number here, so arrays indexed by sprit-1 need 36 entries for every
    /// level to be reachable. A win at 36 stores tiep 37 if that is higher than the current value.
    /// </summary>
    public void Adv36()
    {
        N1 = 36;
        PlayerPrefs.SetInt("sprit", N1);
        SceneManager.LoadScene(ten);
    }
}
