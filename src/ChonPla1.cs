/*
 * Records which fighter side one picks by writing a 1-based index to the PlayerPrefs key pla1.
 * SelectTest, SelectPla2v2 and SelectWatch read that key and subtract one to index their prefab
 * arrays. Start zeroes all three side-one keys, and then each parameterless con method stores its
 * own number, so a later call overwrites an earlier one and only the last pick counts. Only pla1
 * is ever set here, so pla11 and pla111 stay 0 and the spawners treat those slots as empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ChonPla1 : MonoBehaviour
{
    /// <summary>
    /// Mirror of the last value written to pla1, and 0 until a con method runs. It is public, so
    /// Unity shows it in the Inspector, but other scenes read the stored key, not this field.
    /// </summary>
    public int N1;

    void Start()
    {
        // Clears pla1, pla11 and pla111 on entry, so the spawn scripts skip side one's slots until
        // a fighter is chosen and no random 3v3 pick is left over.
        N1 = 0;
        PlayerPrefs.SetInt("pla1", N1);
        PlayerPrefs.SetInt("pla11", N1);
        PlayerPrefs.SetInt("pla111", N1);

    }

    /// <summary>
    /// Example: con1 stores 1, and SelectTest then spawns pla[0] and contr[0]. Every prefab array
    /// that the spawners index by pla1 needs at least as many entries as the highest con number
    /// called.
    /// </summary>
    public void con1()
    {
        N1 = 1;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con2()
    {
        N1 = 2;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con3()
    {
        N1 = 3;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con4()
    {
        N1 = 4;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con5()
    {
        N1 = 5;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con6()
    {
        N1 = 6;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con7()
    {
        N1 = 7;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con8()
    {
        N1 = 8;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con9()
    {
        N1 = 9;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con10()
    {
        N1 = 10;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con11()
    {
        N1 = 11;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con12()
    {
        N1 = 12;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con13()
    {
        N1 = 13;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con14()
    {
        N1 = 14;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con15()
    {
        N1 = 15;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con16()
    {
        N1 = 16;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con17()
    {
        N1 = 17;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con18()
    {
        N1 = 18;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con19()
    {
        N1 = 19;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con20()
    {
        N1 = 20;
        PlayerPrefs.SetInt("pla1", N1);
    }

    /// <summary>
    /// con21 to con42 work the same way, and con42 stores 42, which needs arrays of length 42 or
    /// more in the spawning scene.
    /// </summary>
    public void con21()
    {
        N1 = 21;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con22()
    {
        N1 = 22;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con23()
    {
        N1 = 23;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con24()
    {
        N1 = 24;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con25()
    {
        N1 = 25;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con26()
    {
        N1 = 26;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con27()
    {
        N1 = 27;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con28()
    {
        N1 = 28;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con29()
    {
        N1 = 29;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con30()
    {
        N1 = 30;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con31()
    {
        N1 = 31;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con32()
    {
        N1 = 32;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con33()
    {
        N1 = 33;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con34()
    {
        N1 = 34;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con35()
    {
        N1 = 35;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con36()
    {
        N1 = 36;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con37()
    {
        N1 = 37;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con38()
    {
        N1 = 38;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con39()
    {
        N1 = 39;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con40()
    {
        N1 = 40;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con41()
    {
        N1 = 41;
        PlayerPrefs.SetInt("pla1", N1);
    }
    public void con42()
    {
        N1 = 42;
        // PlayerPrefs.SetInt changes the value in memory, so the next scene's Start can read it at
        // once; it reaches disk on PlayerPrefs.Save or a normal quit.
        PlayerPrefs.SetInt("pla1", N1);
    }
}
