/*
 * Lets a player fill up to three picks from 36 numbered options, with one public method per
 * option, and shows each pick as a sprite. Each conN method puts N into the first empty pick. It
 * marks the option in chose, so an option already in the first or second pick cannot fill another
 * pick. slot1 and slot2 record which picks are filled. The first pick is saved only under
 * PlayerPrefs key pla2 and Update reads it back from there, while the second and third are drawn
 * from the N11 and N111 fields and also saved under pla22 and pla222. Start and Reload clear
 * everything, and Update stops redrawing once Ran1dom.Ran is true.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// As a MonoBehaviour it gets Start once and Update every frame from Unity; the conN methods and
/// Reload run only when something calls them.
/// </summary>
public class ChonHero2 : MonoBehaviour
{
    /// <summary>
    /// One flag per option at index value minus 1, e.g. option 8 at chose[7]; set when the option
    /// takes the first or second pick, and cleared in this class only by Start and Reload.
    /// </summary>
    public bool[] chose;
    /// <summary>
    /// Targets for the three picks; each needs an Image component, which Update fetches every frame
    /// to set its sprite.
    /// </summary>
    public GameObject anh1;
    public GameObject anh2;
    public GameObject anh3;
    /// <summary>
    /// Set to the pressed option's value at the top of every conN call; only the first-pick branch
    /// saves it, under pla2.
    /// </summary>
    public int N1;
    /// <summary>
    /// Second pick's value, 0 when empty; Update draws from this field directly.
    /// </summary>
    public int N11;
    /// <summary>
    /// Third pick's value, 0 when empty; unlike the first two picks it is not marked in chose.
    /// </summary>
    public int N111;
    /// <summary>
    /// slot1 and slot2 go from 0 to 1 when their pick is filled and decide which branch a conN call
    /// takes.
    /// </summary>
    public int slot1;
    public int slot2;
    public int slot3;
    /// <summary>
    /// Shown in place of an empty pick, i.e. a stored value of 0.
    /// </summary>
    public Sprite ui;
    /// <summary>
    /// Option pictures: value v is drawn with spi[v - 1].
    /// </summary>
    public Sprite[] spi;
    
   
    // Start is called before the first frame update
    void Start()
    {
        // Clears all picks on start, in both the fields and PlayerPrefs, so a selection left in
        // those keys from earlier is not shown.
        slot1 = 0;
        slot2 = 0;
        slot3 = 0;
        N1 = 0;
        // pla2 holds the first pick and Update reads it back from PlayerPrefs, so the zero must be
        // written here and not only to N1.
        PlayerPrefs.SetInt("pla2", N1);
        N11 = 0;
        PlayerPrefs.SetInt("pla22", N11);
        N111 = 0;
        PlayerPrefs.SetInt("pla222", N111);
        // Every option becomes selectable again.
        for(int i = 0; i < chose.Length; i++)
        {
            chose[i] = false;
        }
        


    }

    // Update is called once per frame
    void Update()
    {
        // The first image follows the saved key rather than a field, so any code that writes pla2,
        // such as Ran1dom.RanPla2 storing a value from 1 to Max, also changes what anh1 shows.
        int pla2 = PlayerPrefs.GetInt("pla2");
        // Ran1dom.Random3v3v sets Ran to true, after which these images are left as they are.
        if(Ran1dom.Ran == false)
        {
            // 0 means empty and shows ui; stored values start at 1, so e.g. pla2 = 5 draws spi[4].
            if (pla2 != 0)
            {
                anh1.GetComponent<Image>().sprite = spi[pla2 - 1];
            }
            else
            {
                anh1.GetComponent<Image>().sprite = ui;
            }

            // Read from the field, so pla22 writes made by other code do not change anh2 here.
            if (N11 != 0)
            {
                anh2.GetComponent<Image>().sprite = spi[N11 - 1];
            }
            else
            {
                anh2.GetComponent<Image>().sprite = ui;
            }

            // Same rule for the third pick, e.g. N111 = 36 draws spi[35].
            if (N111 != 0)
            {
                anh3.GetComponent<Image>().sprite = spi[N111 - 1];
            }
            else
            {
                anh3.GetComponent<Image>().sprite = ui;
            }
        }
    }
    /// <summary>
    /// Same reset as Start, including the zeros written to PlayerPrefs, so the three picks can be
    /// made again without restarting the object.
    /// </summary>
    public void Reload()
    {
        slot1 = 0;
        slot2 = 0;
        slot3 = 0;
        N1 = 0;
        PlayerPrefs.SetInt("pla2", N1);
        N11 = 0;
        PlayerPrefs.SetInt("pla22", N11);
        N111 = 0;
        PlayerPrefs.SetInt("pla222", N111);
        for (int i = 0; i < chose.Length; i++)
        {
            chose[i] = false;
        }
    }    
    /// <summary>
    /// Example from a fresh reset: con1 finds slot1 at 0 and chose[0] false, so it writes 1 to pla2
    /// and sets chose[0] and slot1. The next two checks then see chose[0] true and do nothing, so
    /// one call fills at most one of the first two picks.
    /// </summary>
    public void con1()
    {
        N1 = 1;
        // First pick: taken only if nothing is in it yet and this option is not already picked.
        if(slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }    
        // With this option still unpicked, this can only run when the first pick was full before
        // the call, because the branch above sets chose[0]; that is what keeps one press from
        // filling two picks.
        if(slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 1;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }    
        // Third pick, once both earlier picks are full. chose and slot3 are left unchanged here,
        // so each later call of any unpicked option replaces N111 and pla222 with its own value.
        if(slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 1;
            PlayerPrefs.SetInt("pla222", N111);
        }    
    }    
    /// <summary>
    /// Same three-step check as con1 with value 2, guarded by chose[1]. Example: after con1 then
    /// con2, slot2 becomes 1, N11 and pla22 hold 2, and Update draws spi[1] in anh2.
    /// </summary>
    public void con2()
    {
        N1 = 2;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 2;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 2;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 3, flag chose[2]. Called after con1 and con2, only the third branch runs: N111 and
    /// pla222 become 3 and anh3 shows spi[2], while chose[2] stays false.
    /// </summary>
    public void con3()
    {
        N1 = 3;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 3;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 3;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 4, flag chose[3]. Called first after a reset, it takes the first pick, so pla2 holds 4
    /// and anh1 shows spi[3].
    /// </summary>
    public void con4()
    {
        N1 = 4;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 4;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 4;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 5, flag chose[4]. Calling it again after it took the first or second pick only sets N1
    /// to 5, since every branch requires chose[4] to be false.
    /// </summary>
    public void con5()
    {
        N1 = 5;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 5;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 5;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 6, flag chose[5]; this option's picture is spi[5], so spi needs at least six entries
    /// for it.
    /// </summary>
    public void con6()
    {
        N1 = 6;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 6;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 6;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 7, flag chose[6]. N1 becomes 7 on every call even when no pick changes, but Update
    /// does not read N1.
    /// </summary>
    public void con7()
    {
        N1 = 7;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 7;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 7;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 8, flag chose[7]. With the first pick full and the second empty, a call stores 8 in
    /// N11 and pla22 and raises slot2 to 1.
    /// </summary>
    public void con8()
    {
        N1 = 8;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 8;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 8;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 9, flag chose[8]. Once both earlier picks are taken by other options, a call sets N111
    /// and pla222 to 9, replacing any third pick made before.
    /// </summary>
    public void con9()
    {
        N1 = 9;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 9;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 9;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 10, flag chose[9]. Update maps the stored 10 to spi[9], because stored values start at
    /// 1 and 0 is kept for an empty pick.
    /// </summary>
    public void con10()
    {
        N1 = 10;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 10;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 10;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 11, flag chose[10]. When this fills the first pick, only pla2 changes in PlayerPrefs;
    /// N11 and N111 keep their values.
    /// </summary>
    public void con11()
    {
        N1 = 11;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 11;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 11;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 12, flag chose[11]; Update draws spi[11] in whichever of the three images holds 12.
    /// </summary>
    public void con12()
    {
        N1 = 12;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 12;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 12;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 13, flag chose[12]. If option 13 already sits in the first pick, con13 cannot also put
    /// it into the second, because chose[12] is true.
    /// </summary>
    public void con13()
    {
        N1 = 13;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 13;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 13;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 14, flag chose[13]; when it fills the first pick, the second-pick check in the same
    /// call already sees chose[13] set.
    /// </summary>
    public void con14()
    {
        N1 = 14;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 14;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 14;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 15, flag chose[14]. After Reload, a call here takes the first pick again, since slot1
    /// is back to 0.
    /// </summary>
    public void con15()
    {
        N1 = 15;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 15;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 15;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 16, flag chose[15]; it writes to the same keys pla2, pla22 and pla222 that Ran1dom
    /// also sets.
    /// </summary>
    public void con16()
    {
        N1 = 16;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 16;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 16;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 17, flag chose[16]; a stored 17 makes Update read spi[16].
    /// </summary>
    public void con17()
    {
        N1 = 17;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 17;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 17;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 18, flag chose[17]. The second-pick branch is skipped whenever this same call has just
    /// filled the first pick.
    /// </summary>
    public void con18()
    {
        N1 = 18;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 18;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 18;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 19, flag chose[18]. slot1 and slot2 only step from 0 to 1 here, because each branch
    /// that raises them first requires them to be 0.
    /// </summary>
    public void con19()
    {
        N1 = 19;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 19;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 19;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 20, flag chose[19]. Example: calling con4, con20 and then con9 gives pla2 = 4, N11 =
    /// 20 and N111 = 9.
    /// </summary>
    public void con20()
    {
        N1 = 20;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 20;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 20;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 21, flag chose[20]; the stored 21 selects spi[20].
    /// </summary>
    public void con21()
    {
        N1 = 21;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 21;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 21;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 22, flag chose[21]. Whether it lands in the first, second or third pick depends only
    /// on slot1, slot2 and this flag at the time of the call.
    /// </summary>
    public void con22()
    {
        N1 = 22;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 22;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 22;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 23, flag chose[22]; while the first pick is empty, this can only fill that pick.
    /// </summary>
    public void con23()
    {
        N1 = 23;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 23;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 23;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 24, flag chose[23]; chose needs at least 24 entries for this call.
    /// </summary>
    public void con24()
    {
        N1 = 24;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 24;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 24;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 25, flag chose[24], picture spi[24].
    /// </summary>
    public void con25()
    {
        N1 = 25;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 25;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 25;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 26, flag chose[25]; the change shows in the images on the next Update while
    /// Ran1dom.Ran is false.
    /// </summary>
    public void con26()
    {
        N1 = 26;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 26;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 26;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 27, flag chose[26]. Once option 27 fills the first or second pick, further calls of
    /// con27 change nothing but N1.
    /// </summary>
    public void con27()
    {
        N1 = 27;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 27;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 27;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 28, flag chose[27]; anh2 shows spi[27] when this fills the second pick.
    /// </summary>
    public void con28()
    {
        N1 = 28;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 28;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 28;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 29, flag chose[28]. As a first pick it is saved as 29 under pla2 and drawn from that
    /// key, not from N1.
    /// </summary>
    public void con29()
    {
        N1 = 29;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 29;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 29;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 30, flag chose[29], picture spi[29].
    /// </summary>
    public void con30()
    {
        N1 = 30;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 30;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 30;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 31, flag chose[30]. Once slot2 is 1, the third-pick branch is the only one left for an
    /// unpicked option.
    /// </summary>
    public void con31()
    {
        N1 = 31;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 31;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 31;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 32, flag chose[31].
    /// </summary>
    public void con32()
    {
        N1 = 32;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 32;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 32;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 33, flag chose[32]; anh3 shows spi[32] when this becomes the third pick.
    /// </summary>
    public void con33()
    {
        N1 = 33;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 33;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 33;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 34, flag chose[33].
    /// </summary>
    public void con34()
    {
        N1 = 34;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 34;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 34;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Value 35, flag chose[34], drawn as spi[34].
    /// </summary>
    public void con35()
    {
        N1 = 35;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 35;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 35;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }
    /// <summary>
    /// Highest option: value 36 and flag chose[35], so chose and spi need at least 36 entries for
    /// every conN method to run without an index error.
    /// </summary>
    public void con36()
    {
        N1 = 36;
        if (slot1 == 0 && !chose[N1 - 1])
        {
            PlayerPrefs.SetInt("pla2", N1);
            chose[N1 - 1] = true;
            slot1 = slot1 + 1;
        }
        if (slot2 == 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N11 = 36;
            PlayerPrefs.SetInt("pla22", N11);
            chose[N1 - 1] = true;
            slot2 = slot2 + 1;
        }
        if (slot2 != 0 && slot1 != 0 && !chose[N1 - 1])
        {
            N111 = 36;
            PlayerPrefs.SetInt("pla222", N111);
        }
    }


}
