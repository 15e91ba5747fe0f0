/*
 * Links on-screen controls to the scene's Narutoo. Each frame Update hides Chan while
 * Time.timeScale is zero. It shows b1, b2 or b3 only while player's t1, t2 or t3 is at least max1,
 * max2 or max3. Each public method forwards one call to player.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
public class Control1 : MonoBehaviour
{
    public Narutoo player;
    public GameObject b1;
    public GameObject b2;
    public GameObject b3;
    public GameObject Chan;
    void Start()
    {
      // Replaces any Inspector value with the first Narutoo found. Update reads player every frame
      // without a null check.
      player =FindObjectOfType<Narutoo>();  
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
        if(player.t1>=player.max1)
        {
            b1.SetActive(true);
        }
        else
        {
            b1.SetActive(false);
        }
        if(player.t2>=player.max2)
        {
            b2.SetActive(true);
        }
        else
        {
            b2.SetActive(false);
        }
        if(player.t3>=player.max3)
        {
            b3.SetActive(true);
        }
        else
        {
            b3.SetActive(false);
        }
    }
    /// <summary>
    /// These are public, parameterless and void, so each one fits a UI event slot such as a button
    /// click.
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
