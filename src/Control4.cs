/*
 * Mirrors game state into UI objects every frame and forwards UI callbacks to the Gara found at
 * start. Chan is shown only while Time.timeScale is not 0, and b1, b2 and b3 are each shown only
 * while player's matching t value has reached its max value.
 */
using UnityEngine;

public class Control4 : MonoBehaviour
{
    public Gara player;
    public GameObject b1, b2, b3,Chan;
    void Start()
    {
        // Looked up once, and Update and every callback below go through this reference.
        player = FindObjectOfType<Gara>();

    }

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
