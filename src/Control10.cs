/*
 * Bridges on-screen controls to the character: Start finds the first Le in the scene, and each
 * public c, d, e, f, g, h method forwards one button to a Le method. Each frame Update hides Chan
 * while Time.timeScale is 0. It also shows b1 to b3 only when Le's matching t counter has reached
 * its max.
 */
using UnityEngine;

public class Control10 : MonoBehaviour
{
    public Le player;
    public GameObject b1;
    public GameObject b2;
    public GameObject b3;
    public GameObject Chan;
    
    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<Le>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0)
        {
            Chan.SetActive(false);
        }
        else {
            Chan.SetActive(true);
        }
      






        // Le zeroes t1 when Skill1 starts and adds deltaTime every frame. So b1 vanishes on use
        // and returns after max1 seconds, e.g. max1 3 gives 3 s.
        if (player.t1 >= player.max1)
        {
            b1.SetActive(true);
        }
        else
        {
            b1.SetActive(false);
        }


        if (player.t2 >= player.max2)
        {
            b2.SetActive(true);
        }
        else
        {
            b2.SetActive(false);
        }







        if (player.t3 >= player.max3)
        {

            b3.SetActive(true);

        }
        else
        {
            b3.SetActive(false);
        }


    }

    /// <summary>
    /// These handlers only forward to player; every condition, such as needing ground for skills,
    /// is checked inside Le.
    /// </summary>
    public void cLeft()
    {
        player.Left();
    }
    public void cRight()
    {
        player.Right();
    }


    public void cThoi()
    {
        player.Thooi();
    }

    public void dJumpp()
    {
        player.JuMp();
    }

    public void eAttackkkk()
    {
        player.ATTACKK();

    }

    public void fSkill1()
    {
        player.Skill1();
    }

    public void gSkill2()
    {
        player.Skill2();
    }

    public void hSkill3()
    {
        player.Skill3();
    }

}
