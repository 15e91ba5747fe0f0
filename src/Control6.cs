/*
 * Each frame shows Chan only while Time.timeScale is nonzero, and shows b1, b2 or b3 only while
 * the matching t1, t2 or t3 on the found Sasorii has reached max1, max2 or max3. Every public
 * method passes one call straight to that Sasorii.
 */
using UnityEngine;
using UnityEngine.UI;

public class Control6 : MonoBehaviour
{
    public Sasorii player;

    public GameObject b1, b2, b3;
    public GameObject Chan;
    // Start is called before the first frame update
    void Start()
    {
         // Replaces any Inspector value with the first Sasorii in the scene. Update and every
         // forwarding method dereference it, so it must exist.
         player = FindObjectOfType<Sasorii>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.timeScale == 0)
        {
            Chan.SetActive(false);
        }
        else
        {
            Chan.SetActive(true);
        }


        if (player.t1 >= player.max1)
        {
            b1.SetActive(true);

        }
        else {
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
